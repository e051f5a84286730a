/*
 * Backs a deposit menu. On construction it resolves its services from the SimpleIoc container and
 * starts a request for deposit options, whose flags turn each payment method's button on or off.
 * Each button's RelayCommand is created on first read; except for PayNearMe and eCheck, it can run
 * only while its flag is set and no busy marker is active. A command hides the previous outcome,
 * opens the chosen method's page through the navigation service, awaits that page's Execute
 * result, closes the page, and hands a non-null result to a handler that may publish a balance
 * update, sets TptcStatus and ResponseMessage, and shows the outcome panel. The VIP Preferred flow
 * first fetches enrollment info and may run an enrollment page, and only an Enrolled status
 * reaches its deposit page.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;
using MELNOVIK.Models;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Cashier;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.Model.Account;

namespace MELNOVIK.ViewModels.Account
{
    /// <summary>
    /// Deposit screen: each payment method button is enabled by server flags, and the outcome is
    /// shown through TptcStatus and ResponseMessage.
    /// </summary>
    public class VmDepositMenu : VmPaymentMenu
    {
        /// <summary>
        /// Every server call creates a new mobile cashier service from this factory; no service
        /// instance is kept between calls.
        /// </summary>
        readonly IApiServiceFactory _svcFactory;
        readonly InteractionService _interact;
        readonly NavigationService2 _nav;
        readonly VmNotification _notify;
        readonly VmMain _main;
        /// <summary>
        /// Holds the enum's default value until a result handler sets it; only the handlers in this
        /// class assign it.
        /// </summary>
        TptcTransStatus _tptcStatus;
        /// <summary>
        /// Starts false and is set back to false at the start of each command, so the panel shows
        /// only the newest outcome.
        /// </summary>
        bool _paymentresponseVisibility;

        public TptcTransStatus TptcStatus
        {
            get
            {
                return _tptcStatus;
            }

            set
            {
                _tptcStatus = value;
                // Unlike the method flag setters below, this setter raises PropertyChanged on
                // every assignment, even when the value is unchanged.
                RaisePropertyChanged(nameof(TptcStatus));
            }
        }

        public bool PaymentResponseVisibility
        {
            get
            {
                return _paymentresponseVisibility;
            }

            set
            {
                _paymentresponseVisibility = value;
                RaisePropertyChanged(nameof(PaymentResponseVisibility));
            }
        }

        /// <summary>
        /// Every dependency is taken from SimpleIoc.Default, so VmMain and the services must be
        /// registered in the container before this view model is built.
        /// </summary>
        public VmDepositMenu()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            // The menu icon appears only when VmMain has IsDefaultBetEnabled; otherwise the image
            // name is empty.
            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = IsMenuIconEnabled ? "ic_menu.png" : string.Empty;
            
            // Fire-and-forget; every method flag stays false, and so every button stays disabled,
            // until the options call returns.
            LoadDepositOptions();
        }
        #region Menu Bar

        /// <summary>
        /// Get-only and read once in the constructor, so a later change to VmMain's
        /// IsDefaultBetEnabled does not change this value or the image.
        /// </summary>
        public bool IsMenuIconEnabled { get; }


        public string menuImage { get; }

        /// <summary>
        /// Forwards VmMain's command, resolving VmMain from the container on each read instead of
        /// using the stored _main.
        /// </summary>
        public RelayCommand MenuCommand => SimpleIoc.Default.GetInstance<VmMain>().MenuCommand;

        #endregion




        bool _isSightlineEnabled;
        public bool IsSightlineEnabled
        {
            get { return _isSightlineEnabled; }
            // The setter returns early on an unchanged value, so no PropertyChanged event is
            // raised needlessly.
            private set {
                if (_isSightlineEnabled == value) return;
                _isSightlineEnabled = value;
                RaisePropertyChanged(nameof(IsSightlineEnabled));
            }
        }

        bool _isPayNearMeEnabled;
        public bool IsPayNearMeEnabled
        {
            get { return _isPayNearMeEnabled; }
            private set
            {
                if (_isPayNearMeEnabled == value) return;
                _isPayNearMeEnabled = value;
                RaisePropertyChanged(nameof(IsPayNearMeEnabled));
            }
        }

        bool _isECheckEnabled;
        public bool IsECheckEnabled
        {
            get { return _isECheckEnabled; }
            private set {
                if (_isECheckEnabled == value) return;
                _isECheckEnabled = value;
                RaisePropertyChanged(nameof(IsECheckEnabled));
            }
        }

        bool _isVisaCardEnabled;
        public bool IsVisaCardEnabled
        {
            get { return _isVisaCardEnabled; }
            private set {
                if (_isVisaCardEnabled == value) return;
                _isVisaCardEnabled = value;
                RaisePropertyChanged(nameof(IsVisaCardEnabled));
            }
        }

        bool _isMasterCardEnabled;
        public bool IsMasterCardEnabled
        {
            get { return _isMasterCardEnabled; }
            private set {
                if (_isMasterCardEnabled == value) return;
                _isMasterCardEnabled = value;
                RaisePropertyChanged(nameof(IsMasterCardEnabled));
            }
        }

        bool _isVipPrefferedEnabled;
        public bool IsVipPrefferedEnabled
        {
            get { return _isVipPrefferedEnabled; }
            private set {
                if (_isVipPrefferedEnabled == value) return;
                _isVipPrefferedEnabled = value;
                RaisePropertyChanged(nameof(IsVipPrefferedEnabled));
            }
        }

        bool _isPaypalEnabled;
        public bool IsPaypalEnabled
        {
            get { return _isPaypalEnabled; }
            private set
            {
                if (_isPaypalEnabled == value) return;
                _isPaypalEnabled = value;
                RaisePropertyChanged(nameof(IsPaypalEnabled));
            }
        }

        RelayCommand _sightlineCommand;
        /// <summary>
        /// The command is built on first read and the same instance is returned afterwards, so
        /// bindings always see one command object.
        /// </summary>
        public RelayCommand SightlineCommand => _sightlineCommand ?? (_sightlineCommand = new RelayCommand(SightlineCommandExecute, SightlineCommandCanExecute));
        /// <summary>
        /// Both conditions must hold: with the flag true but a busy marker active, as while the
        /// options are loading, the button stays disabled.
        /// </summary>
        bool SightlineCommandCanExecute() => IsSightlineEnabled && !IsBusy;
        async void SightlineCommandExecute()
        {
            // Each command hides the previous outcome first, so an old message is never shown next
            // to a new attempt.
            PaymentResponseVisibility = false;
            AddBusy("Please wait...");
            try
            {
                try
                {
                    // The request runs while the busy marker is set, so this command and the other
                    // busy-aware ones cannot run until it finishes.
                    var resp = await _svcFactory.CreateMobileCashierService().GetSightlineDepositInfo();
                    // An enrollment error status is treated as the service being unreachable, and
                    // the deposit page is not opened.
                    if (resp.SightlineInfo.EnrollmentStatus == SightlineEnrollmentStatus.Error)
                    {
                        await _interact.DisplayAlert("Play+", "We are having trouble contacting the Play+ system at this time. Please try again later.", "OK");
                        return;
                    }

                    // The deposit view model gets the whole response; this method does not wait
                    // for a result from that page, so no outcome panel is shown for this method.
                    await _nav.NavigateSightlineDeposit(new VmSightlineDeposit(resp));
                }
                catch (Exception e)
                {
                    // Failures from the request or from navigation go to the notification view
                    // model; the finally block still removes the busy marker.
                    await _notify.HandleException(e);
                }
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }

        RelayCommand _visaCardCommand;
        public RelayCommand VisaCardCommand => _visaCardCommand ?? (_visaCardCommand = new RelayCommand(VisaCardCommandExecute, VisaCardCommandCanExecute));
        bool VisaCardCommandCanExecute() => IsVisaCardEnabled && !IsBusy;
        /// <summary>
        /// Card flows do not set busy, so other buttons stay enabled while the card page is open.
        /// </summary>
        async void VisaCardCommandExecute()
        {
            PaymentResponseVisibility = false;
            try
            {
               // The payment option passed here is the only difference from the MasterCard
               // command, which builds the same view model type.
               var vmCardDeposit= new VmCardDeposit(PXPPaymentOptions.VisaCard);
               await _nav.NavigateCardDeposit(vmCardDeposit);
               // The page is already open when its result is awaited; AfterPaymentResponse both
               // waits for it and closes it.
               await AfterPaymentResponse(vmCardDeposit);
             }
            catch (Exception e)
            {
                // Catches failures from building the view model, navigating, or closing the page;
                // failures inside the page itself are swallowed in AfterPaymentResponse.
                await _notify.HandleException(e);
            }
        }

        RelayCommand _paypalCommand;
        public RelayCommand PayPalCommand => _paypalCommand ?? (_paypalCommand = new RelayCommand(PaypalCommandExecute, PaypalCommandCanExecute));
        bool PaypalCommandCanExecute() => IsPaypalEnabled && !IsBusy;
        async void PaypalCommandExecute()
        {
            PaymentResponseVisibility = false;
            try
            {
                // PayPal has its own view model type but opens through the same card navigation
                // call, and its result is a DepositResp rather than a GetPXPTptcResponse.
                var vmCardDeposit = new VmPaypalDeposit(PXPPaymentOptions.Paypal);
                await _nav.NavigateCardDeposit(vmCardDeposit);
                DepositResp result = null;
                try
                {
                    // Cancellation and any failure inside the page both leave result null, so no
                    // outcome is shown; the page is still popped.
                    result = await vmCardDeposit.Execute();
                }
                catch (OperationCanceledException) { }
                catch (Exception) { }
                finally { await _nav.Pop(); }
                if (result != null)
                {
                    AfterPaypalResult(result);
                }
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
        }

        /// <summary>
        /// A DepositResp carries no status that is read here, so any non-null result is shown as an
        /// allowed payment with fixed text.
        /// </summary>
        private void AfterPaypalResult(DepositResp result)
        {
            // The caller already checks for null, so in practice the success branch is the only
            // one reached.
            if(result!=null)
            {
                // The balance panel takes the new balance from the answer, as the Play+ transfers do.
                if (result.NewAccountBalance != null) Messaging.Send(this, MessageType.BalanceUpdated, result.NewAccountBalance);
                // PmtAllow is set whatever the response holds, matching the fixed success text
                // below.
                TptcStatus = TptcTransStatus.PmtAllow;
                ResponseMessage = "Your Payment has been processed. The funds will be deposited into your account shortly";
            }
            else
            {
                ResponseMessage = "Sorry,there was an error when processing your request. Please try again!";
            }
            PaymentResponseVisibility = true;
        }

        /// <summary>
        /// Shared by Visa and MasterCard: waits for the card page's result, pops it, then shows the
        /// outcome.
        /// </summary>
        private async Task AfterPaymentResponse(VmCardDeposit vmCardDeposit)
        {
            // Stays null when the page is cancelled or throws, which makes the method end without
            // showing any outcome.
            GetPXPTptcResponse result = null;
            try
            {
                result = await vmCardDeposit.Execute();
            }
            catch (OperationCanceledException) { }
            catch (Exception) { }
            finally { await _nav.Pop();}
            if (result != null)
            {
                AfterPaymentResult(result);
            }
        }

        /// <summary>
        /// For example, Status PmtIsoTimeout with an empty ISOFriendlyMessage sets TptcStatus to
        /// PmtIsoTimeout and shows the processing text; the same status with a friendly message
        /// shows that message instead.
        /// </summary>
        private void AfterPaymentResult(GetPXPTptcResponse result)
        {
            // The balance panel takes the new balance from the status answer, as the Play+ transfers do.
            if (result.Balance != null) Messaging.Send(this, MessageType.BalanceUpdated, result.Balance);
            // A missing status maps to Unknown, which falls to the default "processing" text below.
            TptcStatus = result.Status.HasValue ? result.Status.Value : TptcTransStatus.Unknown;
            // The server's friendly message takes priority over the built-in text for the status.
            if (!String.IsNullOrEmpty(result.ISOFriendlyMessage))
            {
                ResponseMessage = result.ISOFriendlyMessage;
            }
            else
            {
                // Four in-progress statuses and the default share the processing text; only
                // PmtIsoError and PmtAllow get their own wording.
                switch (TptcStatus)
                {
                    case TptcTransStatus.PmtTptcProcessing:
                        ResponseMessage = "Payment is being proccessed. please wait";
                        break;
                    case TptcTransStatus.PmtIsoTimeout:
                        ResponseMessage = "Payment is being proccessed. please wait";
                        break;
                    case TptcTransStatus.PmtIsoRcvd:
                        ResponseMessage = "Payment is being proccessed. please wait";
                        break;
                    case TptcTransStatus.PmtTptcRcvd:
                        ResponseMessage = "Payment is being proccessed. please wait";
                        break;
                    case TptcTransStatus.PmtIsoError:
                        ResponseMessage = "Sorry,there was an error when processing your request. Please try again!";
                        break;
                    case TptcTransStatus.PmtAllow:
                        ResponseMessage = "Your Payment has been processed. The funds will be deposited into your account shortly";
                        break;
                    default:
                        ResponseMessage = "Payment is being proccessed. please wait";
                        break;
                }
            }
            // Reached on every path through this method, so the panel is shown whether the
            // server's message or a built-in text was used.
            PaymentResponseVisibility = true;
        }

        RelayCommand _masterCardCommand;
        public RelayCommand MasterCardCommand => _masterCardCommand ?? (_masterCardCommand = new RelayCommand(MasterCardCommandExecute, MasterCardCommandCanExecute));
        bool MasterCardCommandCanExecute() => IsMasterCardEnabled && !IsBusy;
        async void MasterCardCommandExecute()
        {
            PaymentResponseVisibility = false;
            try
            {
              var vmCardDeposit = new VmCardDeposit(PXPPaymentOptions.MasterCard);
              await _nav.NavigateCardDeposit(vmCardDeposit);
              await AfterPaymentResponse(vmCardDeposit);
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
        }

        RelayCommand _vipPrefferedCommand;
        public RelayCommand VipPrefferedCommand => _vipPrefferedCommand ?? (_vipPrefferedCommand = new RelayCommand(VipPrefferedCommandExecute, VipPrefferedCommandCanExecute));
        bool VipPrefferedCommandCanExecute() => IsVipPrefferedEnabled && !IsBusy;
        /// <summary>
        /// Unlike the card flows, this one sets the busy marker while enrollment info is fetched,
        /// so the busy-aware buttons are disabled during that request.
        /// </summary>
        async void VipPrefferedCommandExecute()
        {
            PaymentResponseVisibility = false;
            AddBusy("Please wait...");
            GetVIPPreferredInfoResponse response = null;
            try
            {
                // The busy marker is removed here and again in finally; the enrollment and deposit
                // pages open after the first removal.
                response = await GettingVipPreferedInfo(response);
                RemoveBusy("Please wait...");

                // Only a NotStarted status goes through enrollment; any other status goes straight
                // to the status handling.
                if (response != null && response.EnrollStatus == VIPPreferredEnrollStatus.NotEnrolled)
                {
                    // Runs only for NotEnrolled; the info returned by the enrollment page replaces
                    // the first response for the status check that follows.
                    var result = await EnrollingUserVipPrefered(response);
                    // If enrollment was cancelled or failed, result is null and
                    // AfterEnrollmentResponse shows nothing.
                    await AfterEnrollmentResponse(result);
                }
                else
                {
                    // Every status other than NotEnrolled, and a null response, goes straight to
                    // the status check; a null response shows nothing there.
                    await AfterEnrollmentResponse(response);
                }
            }
            catch (TimeoutException ex)
            {
                // A timeout raised by any awaited step of the flow shows this informational alert
                // instead of going to the generic exception handler.
                await _interact.DisplayAlert("Information", "Its taking longer than usual. Please check your Transaction History or call Global Payment at 1-800-500-1973 for assistance", "Ok");
            }
            catch (ApiFaultException2 ex)
            {
                // A NotAuthorized fault is only broadcast through Messaging; no alert is shown
                // from here.
                if (ex.Reason == ApiFaultReason.NotAuthorized)
                {
                    Messaging.Send(this, MessageType.NotAuthorized);
                    await Task.WhenAll();
                }
                else if (ex.Reason == ApiFaultReason.InvalidPlayerSession)
                {
                    // Session expiry is broadcast first, and then the user is told by an alert.
                    Messaging.Send(this, MessageType.InvalidPlayerSession);
                    await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
                }
                else
                {
                    // Any other API fault is shown inline as a payment error, using the fault's
                    // message as the text.
                    AfterPaymentResult(new GetPXPTptcResponse { Status = TptcTransStatus.PmtIsoError, ISOFriendlyMessage = ex.Message });
                }
            }
            catch (Exception e)
            {
                // Any other exception, including one raised while an alert is displayed in the
                // handlers above, goes to the notification view model.
                await _notify.HandleException(e);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }

        /// <summary>
        /// Only Processing goes on to the deposit page; every other listed status shows an alert,
        /// and null or unlisted statuses show nothing.
        /// </summary>
        private async Task AfterEnrollmentResponse(GetVIPPreferredInfoResponse result)
        {
            // Only an Enrolled status goes on to the deposit page; MissingAcctInfo,
            // EnrollmentDeclined, EnrollmentFailed, InquiryFailed and Unknown each show their own
            // alert, and a null result or any other status does nothing.
            if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.Enrolled)
            {
                await GettingDepositStatus(result);
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.MissingAcctInfo)
            {
                await _interact.DisplayAlert("Error", "Missing Account Info", "Ok");
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.EnrollmentDeclined)
            {
                await _interact.DisplayAlert("Error", "Enrollment is Declined", "Ok");
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.EnrollmentFailed)
            {
                await _interact.DisplayAlert("Error", "Enrollment is Failed", "Ok");
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.InquiryFailed)
            {
                await _interact.DisplayAlert("Error", "Enquiry Failed", "Ok");
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.Unknown)
            {
                await _interact.DisplayAlert("Error", "Something Went Wrong Please Try Again Later", "Ok");
            }
        }

        /// <summary>
        /// Opens the VIP Preferred deposit page with the enrollment info and handles its result the
        /// same way the card flows do.
        /// </summary>
        private async Task GettingDepositStatus(GetVIPPreferredInfoResponse result)
        {
            var vm = new VmPXPVipPreferedDeposit(result);
            // Pushed onto the page stack rather than as a modal, so it is closed with Pop and not
            // PopModal.
            await _nav.Navigate(ViewKey.PXPVipPreferedDeposit, vm, false);
            GetPXPTptcResponse response = null;
            try
            {
                // Cancellation and any failure inside the page leave response null, so no outcome
                // is shown, but the page is still popped in finally.
                response = await vm.Execute();
            }
            catch (OperationCanceledException) { }
            catch (Exception) { }
            finally { await _nav.Pop(); }
            if (response != null)
            {
                AfterPaymentResult(response);
            }
        }

        /// <summary>
        /// Shows the enrollment page as a modal and returns its result, or null when it is
        /// cancelled or fails; a failure is reported here, so the caller does not receive the
        /// exception.
        /// </summary>
        private async Task<GetVIPPreferredInfoResponse> EnrollingUserVipPrefered(GetVIPPreferredInfoResponse resp)
        {
            var vm = new VmPXPVipPreferedEnrollment(resp);
            await _nav.PushModal(ViewKey.PXPVipPreferedEnrollment, vm);
            GetVIPPreferredInfoResponse result = null;
            try
            {
                result = await vm.Execute();
            }
            catch (OperationCanceledException) { }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
            finally
            {
                // The modal is closed in finally, whatever the page's outcome, before the result
                // is returned.
                _nav.PopModal();
            }

            return result;


        }

        /// <summary>
        /// Fetches VIP Preferred enrollment info from a newly created cashier service and returns
        /// the server's answer as received.
        /// </summary>
        private async Task<GetVIPPreferredInfoResponse> GettingVipPreferedInfo(GetVIPPreferredInfoResponse resp)
        {
            resp = await _svcFactory.CreateMobileCashierService().GetVIPPreferredInfo();
            return resp;
        }

        RelayCommand _payNearMeCommand;
        public RelayCommand PayNearMeCommand => _payNearMeCommand ?? (_payNearMeCommand = new RelayCommand(PayNearMeCommandExecute, PayNearMeCommandCanExecute));
        /// <summary>
        /// Unlike the other methods, this check ignores IsBusy.
        /// </summary>
        bool PayNearMeCommandCanExecute() => IsPayNearMeEnabled;
        async void PayNearMeCommandExecute()
        {
            PaymentResponseVisibility = false;
            try
            {
                // PayNearMe also opens through the card navigation call, with its own view model
                // type and a DepositResp result.
                var vmCardDeposit = new VmPayNearMeDeposit(PXPPaymentOptions.PayNearMe);
                await _nav.NavigateCardDeposit(vmCardDeposit);
                DepositResp result = null;
                try
                {
                    // Unlike the card and PayPal flows, the page is not popped here after it
                    // completes.
                    result = await vmCardDeposit.Execute();
                }
                catch (OperationCanceledException) { }
                catch (Exception) { }
                if (result != null)
                {
                    // Reached only for a non-null result, so a cancelled or failed page leaves
                    // TptcStatus and the panel untouched.
                    AfterPayNearMeResult(result);
                }
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
        }

        /// <summary>
        /// Sets the status only; no message is set and the outcome panel stays hidden.
        /// </summary>
        private void AfterPayNearMeResult(DepositResp result)
        {
            if (result != null)
            {
                TptcStatus = TptcTransStatus.PmtAllow;
            }
        }

        RelayCommand _eCheckCommand;
        public RelayCommand ECheckCommand => _eCheckCommand ?? (_eCheckCommand = new RelayCommand(ECheckCommandExecute, ECheckCommandCanExecute));
        /// <summary>
        /// Like PayNearMe, this check ignores IsBusy and depends only on the server flag.
        /// </summary>
        bool ECheckCommandCanExecute() => IsECheckEnabled;
        private void ECheckCommandExecute()
        {

        }
        /// <summary>
        /// Called once from the constructor; because it is async void, nothing it throws could
        /// reach the constructor, so every exception is handled inside.
        /// </summary>
        async void LoadDepositOptions()
        {
            AddBusy("Please wait...");
            try
            {
                var resp = await _svcFactory.CreateMobileCashierService().GetDepositOptions();
                // All flags start false and their setters skip unchanged values, so only the flags
                // that come back true raise PropertyChanged.
                IsSightlineEnabled = resp.IsSightlineEnabled;
                IsVisaCardEnabled = resp.IsPXPVisaCardEnabled;
                IsMasterCardEnabled = resp.IsPXPMasterCardEnabled;
                IsPayNearMeEnabled = resp.IsPayNearMeEnabled;
                IsECheckEnabled = resp.IsECheckEnabled;
                IsVipPrefferedEnabled = resp.IsPXPVIPPreferredEnabled;
                IsPaypalEnabled = resp.IsPXPPaypalEnabled;
            }
            catch (Exception e)
            {
                // On failure every flag keeps its last value, false on the first load, so the
                // method buttons stay disabled.
                await _notify.HandleException(e);
            }
            finally
            {
                // After the marker is removed, the busy-aware checks return true for each method
                // whose flag came back true.
                RemoveBusy("Please wait...");
            }
        }
    }
}
