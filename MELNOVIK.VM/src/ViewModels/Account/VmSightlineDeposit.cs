/*
 * Drives a deposit from a Sightline account into the player's account. It reads a deposit-info
 * response, decides whether a deposit is allowed and why not, and derives the minimum and maximum
 * amounts that the amount validation rules enforce. It also validates the last four SSN digits.
 * DepositCommand can run only when the view model is not busy, a deposit is allowed, and both the
 * amount and the SSN are valid and non-empty; the overrides and handlers below re-query it when
 * any of these change. Initialize runs again after a deposit, a fault, enrollment funding or email
 * verification, so eligibility and limits follow the latest server data.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.AppServices;
using MELNOVIK.Geoloc;
using MELNOVIK.Indigo.Models;
using static MELNOVIK.Indigo.Models.SPORTS;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;
using MELNOVIK.MVVM;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.Services;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MELNOVIK.ViewModels.Account
{
    public class VmSightlineDeposit : VmSightlineTransBase
    {
        /// <summary>
        /// Set once in the constructor from configuration and checked by FirstDepositTrack before
        /// any first-deposit lookup.
        /// </summary>
        private bool IsFirstDepositTrackEnable;
        /// <summary>
        /// The constructor adds a digits-only rule and a length rule with both bounds set to 4.
        /// </summary>
        public ValidatableObject<string> SsnLast4 { get; } = new ValidatableObject<string>(true);

        public VmSightlineDeposit(GetSightlineDepositInfoResp sightlineDepositInfo)
        {
            // Initialize dereferences the response straight away, so a null is rejected here
            // instead of failing inside it.
            if (sightlineDepositInfo == null)
            {
                throw new ArgumentNullException(nameof(sightlineDepositInfo));
            }

            // Initialize validations...
            SsnLast4.Validations.Add(new DigitCharsOnlyRule { ValidationMessage = "SSN may contain numbers only." });
            SsnLast4.Validations.Add(new IsValidLengthRule(4, 4) { ValidationMessage = "Last four digits of SSN are required." });

            // Wire up validations...
            SsnLast4.PropertyChanged += SsnLast4_PropertyChanged;

            // Initialize data...
            Initialize(sightlineDepositInfo);

            // The config lookup passes "true" as its default. A value that bool.TryParse cannot
            // read, such as "yes", turns tracking off instead of on.
            if (bool.TryParse(_settings.ConfigStore.GetValue("MobileService.App.IsFirstDepositTrackEnable", "true"), out bool parsedValue))
            {
                this.IsFirstDepositTrackEnable = parsedValue;
            }
            else
            {
                this.IsFirstDepositTrackEnable = false;
            }
        }

        /// <summary>
        /// The checks run in order and the first one that fails sets the reason. For example, if
        /// the account is enrolled with a balance of 20 and a minimum of 25, the reason is
        /// SightlineBalanceBelowMinDeposit. A null MaxDepositRg compares as false in the lifted
        /// '&lt;', so having no RG limit never blocks a deposit.
        /// </summary>
        private void Initialize(GetSightlineDepositInfoResp sightlineDepositInfo)
        {
            // Initialize balance info...
            base.Initialize(sightlineDepositInfo.SightlineInfo);

            // Initialize deposit info...
            if (EnrollmentStatus != SightlineEnrollmentStatus.Enrolled)
            {
                // Account not enrolled...
                CanDeposit = false;
                CannotDepositReason = SightlineCannotDepositReason.NotEnrolled;
            }
            else if (sightlineDepositInfo.SightlineInfo.Balance < sightlineDepositInfo.MinDeposit)
            {
                // Sightline account balance below minimum deposit...
                CanDeposit = false;
                CannotDepositReason = SightlineCannotDepositReason.SightlineBalanceBelowMinDeposit;
            }
            else if (sightlineDepositInfo.MaxDepositRg < sightlineDepositInfo.MinDeposit)
            {
                // RG limit below minimum deposit...
                CanDeposit = false;
                CannotDepositReason = SightlineCannotDepositReason.RgLimitBelowMinDeposit;
            }
            else
            {
                CanDeposit = true;
                CannotDepositReason = SightlineCannotDepositReason.None;
            }

            MinDepositAmount = sightlineDepositInfo.MinDeposit;
            SightlineMaxDepositAmount = sightlineDepositInfo.MaxDeposit;
            RgMaxDepositAmount = sightlineDepositInfo.MaxDepositRg;
            // The cap is the smallest of the Sightline maximum, the RG limit (null means no limit)
            // and the balance. With a maximum of 500, an RG limit of 200 and a balance of 150, the
            // cap is 150. With no RG limit and a balance of 1000, it is 500.
            EffectiveMaxDepositAmount = Math.Min(sightlineDepositInfo.MaxDeposit, Math.Min(sightlineDepositInfo.MaxDepositRg ?? decimal.MaxValue, SightlineBalance));

            // Runs last, after the setters above have pushed the new minimum and maximum into the
            // amount rules.
            AmountEdit.Initialize(null);
        }

        private bool _canDeposit;
        /// <summary>
        /// DepositCommandCanExecute reads this value, so the setter re-queries the command whenever
        /// it changes.
        /// </summary>
        public bool CanDeposit
        {
            get { return _canDeposit; }

            private set
            {
                if (_canDeposit == value) { return; }

                _canDeposit = value;
                RaisePropertyChanged();
                DepositCommand.RaiseCanExecuteChanged();
            }
        }

        private SightlineCannotDepositReason _cannotDepositReason;
        public SightlineCannotDepositReason CannotDepositReason
        {
            get { return _cannotDepositReason; }

            private set
            {
                if (_cannotDepositReason == value) { return; }

                _cannotDepositReason = value;
                RaisePropertyChanged();
                // The reason text is derived from this value, so bindings to it are told to
                // refresh as well.
                RaisePropertyChanged(() => CannotDepositReasonString);
            }
        }

        /// <summary>
        /// Builds the message shown when a deposit is blocked. The amounts are formatted with the
        /// configured currency format, and the result is null when the reason is None.
        /// </summary>
        public string CannotDepositReasonString
        {
            get
            {
                switch (CannotDepositReason)
                {
                    case SightlineCannotDepositReason.NotEnrolled:
                        return _strings["SightlineDeposit.CantDeposit.NotEnrolled"];

                    case SightlineCannotDepositReason.SightlineBalanceBelowMinDeposit:
                        return string.Format(_strings["SightlineDeposit.CantDeposit.SightlineBalanceBelowMin"], MinDepositAmount.ToString(_settings.Currency.Format));

                    case SightlineCannotDepositReason.RgLimitBelowMinDeposit:
                        // A null RG limit is shown as 0. This case is only reached when Initialize
                        // compared against a non-null limit.
                        decimal value = RgMaxDepositAmount ?? 0m;
                        return string.Format(_strings["SightlineDeposit.CantDeposit.RgLimitBelowMin"], MinDepositAmount.ToString(_settings.Currency.Format), value.ToString(_settings.Currency.Format));

                    default:
                        return null;
                }
            }
        }

        private decimal _minDepositAmount;
        public decimal MinDepositAmount
        {
            get { return _minDepositAmount; }

            private set
            {
                if (_minDepositAmount == value) { return; }

                _minDepositAmount = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => CannotDepositReasonString);
                // Keeps the minimum rule in step with the new value, then revalidates so an amount
                // already entered is checked against it.
                _amountMinimumRule.MinimumValue = value;
                _amountMinimumRule.ValidationMessage = "Minimum deposit amount is " + value.ToString(_settings.Currency.Format);
                AmountEdit.Validate();
            }
        }

        private decimal _effectiveMaxDepositAmount;
        public decimal EffectiveMaxDepositAmount
        {
            get { return _effectiveMaxDepositAmount; }

            private set
            {
                if (_effectiveMaxDepositAmount == value) { return; }

                _effectiveMaxDepositAmount = value;
                RaisePropertyChanged();
                // Keeps the maximum rule in step with the new cap, then revalidates any amount
                // already entered.
                _amountMaximumRule.MaximumValue = value;
                _amountMaximumRule.ValidationMessage = "Maximum deposit amount is " + value.ToString(_settings.Currency.Format);
                AmountEdit.Validate();
            }
        }

        private decimal _sightlineMaxDepositAmount;
        public decimal SightlineMaxDepositAmount
        {
            get { return _sightlineMaxDepositAmount; }

            private set
            {
                if (_sightlineMaxDepositAmount == value) { return; }

                _sightlineMaxDepositAmount = value;
                RaisePropertyChanged();
            }
        }

        private decimal? _rgMaxDepositAmount;
        public decimal? RgMaxDepositAmount
        {
            get { return _rgMaxDepositAmount; }

            private set
            {
                if (_rgMaxDepositAmount == value) { return; }

                _rgMaxDepositAmount = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => CannotDepositReasonString);
            }
        }

        private RelayCommand _depositCommand;
        public RelayCommand DepositCommand
        {
            // Created lazily on first access. The property setters and overrides that call
            // RaiseCanExecuteChanged therefore also create it if it does not yet exist.
            get { return _depositCommand ?? (_depositCommand = new RelayCommand(DepositCommandExecute, DepositCommandCanExecute)); }
        }

        private bool DepositCommandCanExecute()
        {
            // Every condition must hold. Each input here has a matching notification path that
            // calls RaiseCanExecuteChanged.
            return (!IsBusy && CanDeposit && AmountEdit.IsValid && !string.IsNullOrEmpty(AmountEdit.Value) && SsnLast4.IsValid && !string.IsNullOrEmpty(SsnLast4.Value));
        }

        /// <summary>
        /// Flow: confirm with the user, call the cashier service, refresh from any deposit info
        /// returned, track the deposit, broadcast the new balance, show success, then leave the
        /// page.
        /// </summary>
        private async void DepositCommandExecute()
        {
            // Returns before AddBusy, so nothing is left for the finally block to undo.
            if (!decimal.TryParse(AmountEdit.Value, out decimal depositAmount))
            {
                // This shouldn't happen
                return;
            }

            // The same text is passed to RemoveBusy in the finally block.
            AddBusy("Transferring funds...");

            try
            {
                // Confirm the deposit amount...
                string message = string.Format(_strings["SightlineDeposit.ConfirmMessageFormat"], depositAmount.ToString(_settings.Currency.Format));
                string title = _strings["SightlineDeposit.ConfirmTitle"];
                // Declining still passes through finally, which clears the busy state.
                if (!await _interact.Confirm(title, message, "Yes", "No"))
                {
                    return;
                }

                // Process the deposit...
                DepositResp depositResponse = await _svcFactory.CreateMobileCashierService().SightlineDeposit(new SightlineDepositArgs { DepositAmount = depositAmount, SsnLast4 = SsnLast4.Value });

                // The response can carry refreshed deposit info under this key. Reinitializing
                // recomputes the limits and eligibility from it.
                if (depositResponse.ProcessorData.TryGetValue("GetSightlineDepositInfoResp", out object obj))
                {
                    GetSightlineDepositInfoResp parsedResponse = obj as GetSightlineDepositInfoResp;
                    if (parsedResponse != null)
                    {
                        Initialize(parsedResponse);
                    }
                }
                // Not awaited, because the method is async void. First-deposit tracking therefore
                // runs alongside the rest of this flow.
                FirstDepositTrack(depositAmount);

                // Tracking event...
                _eventTracker?.Deposited(_main.AcctNum, depositAmount, "PLAY PLUS");

                var Appevent = DependencyService.Resolve<IApplicationTrackingService>();
                // Fields are set on the shared AppEvent.Instance before registerAppEvent sends the
                // event.
                AppEvent.Instance.Product = Indigo.Models.Constants.Product.SPORTS.ToString();
                AppEvent.Instance.SportsDepositMethod = "PLAYPLUS";
                AppEvent.Instance.EventType = EVENTS.DEPOSIT.ToString();
                
                // The FCM id is copied only when the stored token exists and is non-empty.
                if (Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Application.Current.Properties["Fcmtocken"].ToString()))
                    AppEvent.Instance.FCMId = Application.Current.Properties["Fcmtocken"].ToString();
                
                Appevent.registerAppEvent();

                // Repeats the token check. When a token exists and no country is known yet, the
                // device country and state are requested.
                bool isConnected = Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Application.Current.Properties["Fcmtocken"].ToString());
                if (isConnected && string.IsNullOrEmpty(AppEvent.Instance.Country))
                {
                    DependencyService.Resolve<IMoreDeviceInfo>().GetDeviceCountryState();
                }

                // At this point, we need to get the new account balance - but want to avoid hitting the service twice...
                Messaging.Send(this, MessageType.BalanceUpdated, depositResponse.NewAccountBalance);

                // Communicate success...
                string successMessage = string.Format(_strings["SightlineDeposit.SuccessMessageFormat"], depositAmount.ToString(_settings.Currency.Format));
                string successTitle = _strings["SightlineDeposit.SuccessTitle"];
                await _interact.DisplayAlert(successTitle, successMessage, "OK");

                // Runs only after the user dismisses the success alert.
                await _nav.Pop();
            }
            catch (ApiFaultException2 faultException)
            {
                // If the fault was the result of an enrollment validation, we'll need to re-initialize this screen...
                if (faultException.Properties.TryGetValue("GetSightlineDepositInfoResp", out object obj))
                {
                    // A fault can also carry refreshed deposit info, for example after an
                    // enrollment check. The screen is reinitialized before the error is shown.
                    GetSightlineDepositInfoResp parsedResponse = obj as GetSightlineDepositInfoResp;
                    if (parsedResponse != null)
                    {
                        Initialize(parsedResponse);
                    }
                }

                // Handle the deposit fault...
                await _notify.HandleException("Deposit Failed", faultException);
            }
            catch (Exception ex)
            {
                // Handle all other exceptions...
                await _notify.HandleException(ex);
            }
            finally
            {
                // Runs on every path: success, cancel and both kinds of fault.
                RemoveBusy("Transferring funds...");
            }
        }

        /// <summary>
        /// Asks the service about a first deposit at most once per account, keyed by
        /// "IsFirstDepositTrack" plus the account number. The stored flag records the answer either
        /// way, so later deposits skip the lookup; only a true answer fires the FirstDeposit event.
        /// On any exception the key is left unset, so the check repeats on the next deposit. API
        /// faults are reported and other exceptions are ignored.
        /// </summary>
        private async void FirstDepositTrack(decimal depositAmount)
        {
            MobileCashierService mobileCashierServices = _svcFactory.CreateMobileCashierService();
            if (IsFirstDepositTrackEnable && !Application.Current.Properties.ContainsKey("IsFirstDepositTrack" + _main.AcctNum))
            {
                try
                {
                    Boolean isFirstDeposit = await mobileCashierServices.CheckForOnlineFirstDeposit();
                    if (isFirstDeposit)
                    {
                        _eventTracker?.FirstDeposit(_main.AcctNum, depositAmount, "PLAY PLUS");
                        Application.Current.Properties["IsFirstDepositTrack" + _main.AcctNum] = true;
                        // Persists the flag so the once-per-account check survives an app restart.
                        await Application.Current.SavePropertiesAsync();
                    }
                    else
                    {
                        Application.Current.Properties["IsFirstDepositTrack" + _main.AcctNum] = false;
                        await Application.Current.SavePropertiesAsync();
                    }
                }
                catch (ApiFaultException2 ex)
                {
                    await _notify.HandleException(ex);
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            // CanExecute reads IsBusy, so the command is re-queried after the base handling.
            DepositCommand.RaiseCanExecuteChanged();
        }

        protected override void OnAmountChanged()
        {
            base.OnAmountChanged();

            // A changed amount can change its emptiness check in CanExecute.
            DepositCommand.RaiseCanExecuteChanged();
        }

        protected override void OnAmountValidityChanged()
        {
            base.OnAmountValidityChanged();

            // CanExecute reads AmountEdit.IsValid.
            DepositCommand.RaiseCanExecuteChanged();
        }

        protected override void AfterEnrollFund(SightlinePostEnrollmentFundingResp args)
        {
            // Enrollment funding returns fresh deposit info, which is applied like the initial
            // response.
            Initialize(args.DepositInfo);
        }

        protected override async void OnEmailAddressVerified(object sender)
        {
            AddBusy("Please wait...");

            try
            {
                // Fetches fresh deposit info after email verification. Any error is reported and
                // the screen keeps its previous state.
                GetSightlineDepositInfoResp response = await _svcFactory.CreateMobileCashierService().GetSightlineDepositInfo();
                // Balance, enrollment info, deposit limits and CanDeposit are all refreshed here.
                Initialize(response);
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

        /// <summary>
        /// A change to the value triggers validation. If that changes IsValid, this handler runs
        /// again for IsValid and re-queries the command.
        /// </summary>
        private void SsnLast4_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SsnLast4.Value))
            {
                SsnLast4.Validate();
            }
            else if (e.PropertyName == nameof(SsnLast4.IsValid))
            {
                DepositCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
