/*
 * View model for the withdrawal menu. It asks the cashier service which withdrawal methods are
 * offered, enables the matching commands and runs the flow of the chosen method. The Sightline,
 * VIP Preferred and PayPal commands each fetch player info from the cashier service, hide the
 * response panel and hand the info to a child view model on a newly shown page. The VIP Preferred
 * and PayPal flows await the child's Execute result and pop the page. A non-null result goes to
 * AfterwithdrawalResult, which fills TptcStatus and ResponseMessage and shows the panel.
 */
using System;
using System.Threading.Tasks;
using MELNOVIK.AppServices;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.Services;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.ServiceModel;
using System.Net.Sockets;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;

namespace MELNOVIK.ViewModels.Account
{
    public class VmWithdrawalMenu : VmPaymentMenu
    {
        private readonly IApiServiceFactory _svcFactory;
        private readonly InteractionService _interact;
        private readonly NavigationService2 _nav;

        private readonly VmNotification _notify;
        private readonly VmMain _main;

        /// <summary>
        /// Copied from VmMain.IsDefaultBetEnabled at construction and never changed afterwards;
        /// menuImage is an empty string when it is false.
        /// </summary>
        public bool IsMenuIconEnabled { get; }
        public string menuImage { get; }

        /// <summary>
        /// The container is queried for VmMain on every read of this property.
        /// </summary>
        public RelayCommand MenuCommand => SimpleIoc.Default.GetInstance<VmMain>().MenuCommand;

        private TptcTransStatus _tptcStatus;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged;
        /// PaymentResponseVisibility below behaves the same way.
        /// </summary>
        public TptcTransStatus TptcStatus
        {
            get => _tptcStatus;
            set
            {
                _tptcStatus = value;
                RaisePropertyChanged(nameof(TptcStatus));
            }

        }

        private bool _paymentresponseVisibility;
        public bool PaymentResponseVisibility
        {
            get => _paymentresponseVisibility;
            set
            {
                _paymentresponseVisibility = value;
                RaisePropertyChanged(nameof(PaymentResponseVisibility));
            }

        }

        /// <summary>
        /// Resolves all of its services from SimpleIoc, so they must be registered before this view
        /// model is created. LoadWithdrawalOptions is started without being awaited; until it
        /// finishes, every option flag is false and every command's CanExecute is false.
        /// </summary>
        public VmWithdrawalMenu() : base()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();

            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = IsMenuIconEnabled ? "ic_menu.png" : String.Empty;

            LoadWithdrawalOptions();
        }

        #region VIP Withdrawal Option
        private bool _isSightlineEnabled;
        /// <summary>
        /// These five option flags are set only by LoadWithdrawalOptions and raise PropertyChanged
        /// only on an actual change. Each one gates the CanExecute of its command.
        /// </summary>
        public bool IsSightlineEnabled
        {
            get => _isSightlineEnabled;
            private set
            {
                if (_isSightlineEnabled == value) return;
                _isSightlineEnabled = value;
                RaisePropertyChanged(nameof(IsSightlineEnabled));
            }
        }

        private bool _isECheckEnabled;
        public bool IsECheckEnabled
        {
            get => _isECheckEnabled;
            private set
            {
                if (_isECheckEnabled == value) return;
                _isECheckEnabled = value;
                RaisePropertyChanged(nameof(IsECheckEnabled));
            }
        }

        private bool _isCheckEnabled;
        public bool IsCheckEnabled
        {
            get => _isCheckEnabled;
            private set
            {
                if (_isCheckEnabled == value) return;
                _isCheckEnabled = value;
                RaisePropertyChanged(nameof(IsCheckEnabled));
            }
        }

        private bool _isVipPrefferedEnabled;
        public bool IsVipPrefferedEnabled
        {
            get => _isVipPrefferedEnabled;
            private set
            {
                if (_isVipPrefferedEnabled == value) return;
                _isVipPrefferedEnabled = value;
                RaisePropertyChanged(nameof(IsVipPrefferedEnabled));
            }
        }

        private bool _isPaypalEnabled;
        public bool IsPaypalEnabled
        {
            get => _isPaypalEnabled;
            private set
            {
                if (_isPaypalEnabled == value) return;
                _isPaypalEnabled = value;
                RaisePropertyChanged(nameof(IsPaypalEnabled));
            }
        }

        #endregion

        #region Commands
        private RelayCommand _sightlineCommand;
        public RelayCommand SightlineCommand =>
            _sightlineCommand ?? (_sightlineCommand = new RelayCommand(
                SightlineCommandExecute,
                SightlineCommandCanExecute));

        /// <summary>
        /// Besides the option flag, also requires IsBusy to be false.
        /// </summary>
        private bool SightlineCommandCanExecute() => IsSightlineEnabled && !IsBusy;

        /// <summary>
        /// Fetches the Sightline withdrawal info and opens the withdrawal page with it. The busy
        /// indicator stays up until navigation completes or the error has been reported.
        /// </summary>
        private async void SightlineCommandExecute()
        {
            PaymentResponseVisibility = false;
            AddBusy("Please wait...");
            try
            {
                var withdrawalinfo = await _svcFactory.CreateMobileCashierService().GetSightlineWithdrawalInfo();
                // An Error status stops with an alert instead of opening the withdrawal page.
                if (withdrawalinfo.SightlineInfo.EnrollmentStatus == SightlineEnrollmentStatus.Error)
                {
                    await _interact.DisplayAlert("Play+", "We are having trouble contacting the Play+ system at this time. Please try again later.", "OK");
                    return;
                }
                // Any status other than Error opens the page with the full info.
                var viewModel = new VmSightlineWithdrawal(withdrawalinfo);
                await _nav.NavigateSightlineWithdrawal(viewModel);

            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }

        }

        private RelayCommand _eCheckCommand;
        public RelayCommand ECheckCommand => _eCheckCommand ?? (_eCheckCommand = new RelayCommand(ECheckCommandExecute, ECheckCommandCanExecute));

        private bool ECheckCommandCanExecute() => IsECheckEnabled;

        private void ECheckCommandExecute()
        {

        }

        private RelayCommand _CheckCommand;
        public RelayCommand CheckCommand => _CheckCommand ?? (_CheckCommand = new RelayCommand(CheckCommandExecute, CheckCommandCanExecute));

        private bool CheckCommandCanExecute() => IsCheckEnabled;

        private void CheckCommandExecute()
        {

        }


        private RelayCommand _vipPrefferedCommand;
        public RelayCommand VipPrefferedCommand =>
            _vipPrefferedCommand ?? (_vipPrefferedCommand = new RelayCommand(
                VipPrefferedCommandExecute,
                VipPrefferedCommandCanExecute));

        private bool VipPrefferedCommandCanExecute() => IsVipPrefferedEnabled && !IsBusy;

        /// <summary>
        /// Fetches the VIP Preferred info. A NotEnrolled player first goes through the enrollment
        /// modal, and the resulting response is routed by AfterEnrollmentResponse.
        /// </summary>
        private async void VipPrefferedCommandExecute()
        {
            PaymentResponseVisibility = false;
            AddBusy("Please wait...");
            GetVIPPreferredInfoResponse resp = null;
            try
            {
                resp = await GettingVipPreferedInfo(resp);
                // Removed here so the indicator is not shown during the enrollment and withdrawal
                // pages that follow; the finally block removes it again for paths that throw
                // before this line.
                RemoveBusy("Please wait...");
                
                if (resp != null && resp.EnrollStatus == VIPPreferredEnrollStatus.NotEnrolled)
                {
                    // Null when the user cancels or enrollment fails, in which case
                    // AfterEnrollmentResponse shows nothing.
                    var result = await EnrollingUserVipPrefered(resp);
                    await AfterEnrollmentResponse(result);
                }
                else
                {
                    await AfterEnrollmentResponse(resp);
                }
            }
           catch (TimeoutException)
            {
                // A timeout only shows an informational alert; the outcome of the withdrawal is
                // not known at this point.
                await _interact.DisplayAlert("Information", "Its taking longer than usual. Please check your Transaction History or call Global Payment at 1-800-500-1973 for assistance", "Ok");
            }
            catch (ApiFaultException2 ex)
            {

                // A SessionExpired fault is only broadcast as NotAuthorized, and no alert is shown
                // here.
                if (ex.Reason == ApiFaultReason.SessionExpired)
                {
                    MELNOVIK.Services.Messaging.Send(this, MELNOVIK.Services.MessageType.NotAuthorized);

                    await Task.WhenAll();

                }
                else if (ex.Reason == ApiFaultReason.InvalidPlayerSession)
                {
                    MELNOVIK.Services.Messaging.Send(this, MessageType.InvalidPlayerSession);
                    await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
                }
                else
                {
                    // Other faults appear in the response panel. For example, a fault with message
                    // M gives TptcStatus Cancelled and ResponseMessage M, because a non-empty
                    // ISOFriendlyMessage takes precedence over the status text.
                    AfterwithdrawalResult(new GetPXPTptcResponse { Status = TptcTransStatus.Cancelled, ISOFriendlyMessage = ex.Message });
                }
            }
            catch (Exception ex)
            {
                // Any other failure is passed to VmNotification.HandleException.
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
            
        }


        private RelayCommand _paypalCommand;
        public RelayCommand PaypalCommand =>
            _paypalCommand ?? (_paypalCommand = new RelayCommand(
                PaypalCommandExecute,
                PaypalCommandCanExecute));

        private bool PaypalCommandCanExecute() => IsPaypalEnabled && !IsBusy;

        private async void PaypalCommandExecute()
        {
            PaymentResponseVisibility = false;
            try
            {
                var response = await _svcFactory.CreateMobileCashierService().PaypalPlayerInfo();
                var vmPXPWithdrawal = new VmPaypalWithdrawal(response);
                // The child's Execute is awaited only after navigation to its page has completed.
                await _nav.Navigate(ViewKey.PXPPaypalWithdrawal, vmPXPWithdrawal);

                GetPXPTptcResponse result = null;
                try
                {
                    result = await vmPXPWithdrawal.Execute();
                }
                catch (OperationCanceledException)
                {
                    // User canceled.
                }
                catch (Exception)
                {
                    // Do nothing. The child VM will handle the error.
                }
                finally
                {
                    // Pops the page whether Execute returned, was cancelled or threw.
                    await _nav.Pop();
                }

                // A null result, left by cancellation or a child error, keeps the response panel
                // hidden.
                if (result != null)
                {
                   AfterwithdrawalResult(result);
                }

            }
            catch (TimeoutException)
            {
                await _interact.DisplayAlert("Information", "Its taking longer than usual. Please check your Transaction History or call Global Payment at 1-800-500-1973 for assistance", "Ok");
            }
            catch (ApiFaultException2 ex)
            {

                if (ex.Reason == ApiFaultReason.SessionExpired)
                {
                    MELNOVIK.Services.Messaging.Send(this, MELNOVIK.Services.MessageType.NotAuthorized);

                    await Task.WhenAll();

                }
                else if (ex.Reason == ApiFaultReason.InvalidPlayerSession)
                {
                    MELNOVIK.Services.Messaging.Send(this, MessageType.InvalidPlayerSession);
                    await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
                }
                else
                {
                    // Handled the same way as in the VIP Preferred flow: the fault message is
                    // shown as a cancelled result.
                    AfterwithdrawalResult(new GetPXPTptcResponse { Status = TptcTransStatus.Cancelled, ISOFriendlyMessage = ex.Message });
                }
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
        }

        #endregion

        #region Async Methods

        /// <summary>
        /// Maps the enrollment status to the next step. Enrolled opens the withdrawal page and the
        /// failure statuses tested below each show an alert. A null result, or any status that is
        /// not tested, does nothing.
        /// </summary>
        private async Task AfterEnrollmentResponse(GetVIPPreferredInfoResponse result)
        {
            if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.Enrolled)
            {
                await GettingWithDrawalStatus(result);
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.MissingAcctInfo)
            {
                await _interact.DisplayAlert("Error", $"Missing Account Info", "Ok");
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.EnrollmentDeclined)
            {
                await _interact.DisplayAlert("Error", $"Enrollment is Declined", "Ok");
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.EnrollmentFailed)
            {
                await _interact.DisplayAlert("Error", $"Enrollment is Failed", "Ok");
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.EnrollmentFailed)
            {
                await _interact.DisplayAlert("Error", $"Enquiry Failed", "Ok");
            }
            else if (result != null && result.EnrollStatus == VIPPreferredEnrollStatus.Unknown)
            {
                await _interact.DisplayAlert("Error", $"Something Went Wrong Please Try Again Later", "Ok");
            }
           
        }

        /// <summary>
        /// Pushes the VIP Preferred withdrawal page and awaits its result. It pops the page in
        /// every case and shows a non-null result in the response panel.
        /// </summary>
        private async Task GettingWithDrawalStatus(GetVIPPreferredInfoResponse result)
        {
            var vmPXPWithdrawal = new VmPXPVipPreferedWithdrawal(result);
            await _nav.Navigate(ViewKey.PXPVipPreferedWithdrawal, vmPXPWithdrawal);

            GetPXPTptcResponse withdrawresp = null;
            try
            {
                withdrawresp = await vmPXPWithdrawal.Execute();
            }
            catch (OperationCanceledException)
            {
                // User canceled.
            }
            catch (Exception)
            {
                // Do nothing. The child VM will handle the error.
            }
            finally
            {
                await _nav.Pop();
            }

            if (withdrawresp != null)
            {
                AfterwithdrawalResult(withdrawresp);
            }
        }
        
        /// <summary>
        /// The argument is overwritten; the method returns whatever the cashier service gives for
        /// the VIP Preferred info.
        /// </summary>
        private async Task<GetVIPPreferredInfoResponse> GettingVipPreferedInfo(GetVIPPreferredInfoResponse resp)
        {

            resp = await _svcFactory.CreateMobileCashierService().GetVIPPreferredInfo();
            return resp;

        }

        /// <summary>
        /// Shows the enrollment page modally and returns the updated info. It returns null when the
        /// user cancels or an error occurs; an error is first reported through VmNotification.
        /// </summary>
        private async Task<GetVIPPreferredInfoResponse> EnrollingUserVipPrefered(GetVIPPreferredInfoResponse resp)
        {
            var vmPxpVipPreferedEnrollment = new VmPXPVipPreferedEnrollment(resp);
            await _nav.PushModal(ViewKey.PXPVipPreferedEnrollment, vmPxpVipPreferedEnrollment);

            GetVIPPreferredInfoResponse result = null;
            try
            {
                result = await vmPxpVipPreferedEnrollment.Execute();
            }
            catch (OperationCanceledException)
            {
                // User canceled.
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                _nav.PopModal();
            }

            return result;

        }

        /// <summary>
        /// Awaits the result of a VIP Preferred withdrawal page that is already shown, pops that
        /// page and displays a non-null result.
        /// </summary>
        private async Task AfterPaymentResponse(VmPXPVipPreferedWithdrawal vmPXPWithdrawal)
        {
            GetPXPTptcResponse result = null;
            try
            {
                result = await vmPXPWithdrawal.Execute();
            }
            catch (OperationCanceledException)
            {
                // User canceled.
            }
            catch (Exception)
            {
                // Do nothing. The child VM will handle the error.
            }
            finally
            {
                await _nav.Pop();
            }

            if (result != null)
            {
                AfterwithdrawalResult(result);
            }
        }

        #endregion

        #region Methods
     

        /// <summary>
        /// A missing Status counts as Unknown. A non-empty ISOFriendlyMessage is shown as is;
        /// otherwise the text follows the status, and Unknown, Awaiting, InCheck and Pending share
        /// one message. A status outside the six cases leaves ResponseMessage as it was. The panel
        /// is shown in every case.
        /// </summary>
        private void AfterwithdrawalResult(GetPXPTptcResponse result)
        {
            TptcStatus = result.Status.HasValue ? result.Status.Value : TptcTransStatus.Unknown;

            if (!String.IsNullOrEmpty(result.ISOFriendlyMessage))
            {
                ResponseMessage = result.ISOFriendlyMessage;
            }
            else
            {
                switch (TptcStatus)
                {

                    case TptcTransStatus.Unknown:
                        ResponseMessage = "Withdrawal is being proccessed. please wait"; break;

                    case TptcTransStatus.Awaiting:
                        ResponseMessage = "Withdrawal is being proccessed. please wait"; break;

                    case TptcTransStatus.InCheck:
                        ResponseMessage = "Withdrawal is being proccessed. please wait"; break;

                    case TptcTransStatus.Pending:
                        ResponseMessage = "Withdrawal is being proccessed. please wait"; break;

                    case TptcTransStatus.Cancelled:
                        ResponseMessage = "Sorry,there was an error when processing your request. Please try again!"; break;

                    case TptcTransStatus.Success:
                        ResponseMessage = "Your Withdrawal has been processed. The funds will be deposited into your account shortly"; break;
                }
            }
          
            
            PaymentResponseVisibility = true;
        }

        /// <summary>
        /// Sets the five option flags from the service response. On failure the flags keep their
        /// previous values, which are false on this first load, so every option stays disabled.
        /// </summary>
        private async void LoadWithdrawalOptions()
        {
            AddBusy("Please wait...");
            try
            {
                var resp = await _svcFactory.CreateMobileCashierService().GetWithdrawalOptions();

                IsSightlineEnabled = resp.IsSightlineEnabled;
                IsECheckEnabled = resp.IsECheckEnabled;
                IsCheckEnabled = resp.IsCheckEnabled;
                IsVipPrefferedEnabled = resp.IsPXPVIPPreferredEnabled;
                IsPaypalEnabled = resp.IsPXPPaypalEnabled;
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }

        #endregion
    }
}
