/*
 * Drives a deposit from a linked bank account: it lists usable accounts from a
 * GetVIPPreferredInfoResponse, checks the typed amount against minimum, maximum and RG limit
 * rules, and sends the deposit through the mobile cashier service. The caller awaits Execute(),
 * whose task DepositCommandExecute completes with an approved, pending or rejected result, or
 * cancels. Adding an account pushes a modal view model and, when it reports success, refetches the
 * accounts and reloads the limits through ReloadDepositParam, which the constructor also calls.
 * DepositCommand is enabled only when not busy, with a valid non-empty amount, a selected account
 * and accepted terms, so each of those inputs raises CanExecuteChanged when it changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.AppsFlyer;
using MELNOVIK.Indigo.Models;
using static MELNOVIK.Indigo.Models.Constants;
using static MELNOVIK.Indigo.Models.SPORTS;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;
using MELNOVIK.MVVM;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.Services;
using MELNOVIK.Validation;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPXPVipPreferedDeposit : VmStgBase
    {
        /// <summary>
        /// Completed by the deposit outcome and handed to the caller through Execute. A
        /// TaskCompletionSource accepts one completion, so the first result or cancellation set
        /// here is what the awaiting caller sees.
        /// </summary>
        readonly TaskCompletionSource<GetPXPTptcResponse> _taskCompletionSource = new TaskCompletionSource<GetPXPTptcResponse>();

        private readonly IApiServiceFactory _svcFactory;
        private readonly NavigationService2 _nav;
        private readonly VmNotification _notify;
        private readonly SettingsService _settings;
        private readonly StringService _strings;
        private readonly InteractionService _interact;
        private GetVIPPreferredInfoResponse _VipPreferedInfoResponse;
        private decimal _minDepositAmount;
        private RelayCommand _amountClearCommand;
        private string _currencyCode;
        private decimal _MaxDepositAmount;
        /// <summary>
        /// Snapshot of the entered amount text, taken just before the service call and parsed
        /// afterwards for event tracking, then cleared.
        /// </summary>
        string depositamount;
        private readonly IEventTrackerService _eventTracker;
        protected readonly VmMain _main;
        bool _termsAndConditions;
        bool _errorMessageVisibililty;
        string _errorMessage;
        bool _isMinMaxZero;
        private string _availableAmount;
        private RelayCommand _addAccountCommand;

        /// <summary>
        /// The three rules are kept as fields so the limit setters and the RG fault handler can
        /// change their bounds, messages and exception after the constructor has added them to
        /// DepositAmount.Validations.
        /// </summary>
        readonly DecimalMinimumRule _depositamountMinimumRule = new DecimalMinimumRule();
        readonly DecimalMaximumRule _depositamountMaximumRule = new DecimalMaximumRule();
        readonly RGLimitExceptionValidation _rgDepositAmountRule = new RGLimitExceptionValidation();

        public ValidatableObject<string> DepositAmount { get; } = new ValidatableObject<string>(true);

        internal Task<GetPXPTptcResponse> Execute()
        {
            return _taskCompletionSource.Task;
        }

        /// <summary>
        /// The setter pushes the new bound into the minimum rule and revalidates at once, so an
        /// amount already typed is rechecked against the new limit.
        /// </summary>
        public decimal MinDepositAmount
        {
            get => _minDepositAmount;
            private set
            {
                if (_minDepositAmount == value)
                    return;
                _minDepositAmount = value;
                RaisePropertyChanged();
                _depositamountMinimumRule.MinimumValue = value;
                // Built from CurrencyCode at the time of the set; the constructor assigns
                // CurrencyCode before ReloadDepositParam so the code appears, e.g. "USD 20.00"
                // with a format of two decimals.
                _depositamountMinimumRule.ValidationMessage = "Please enter an amount greater than the minimum deposit of " + CurrencyCode + " " + value.ToString(_settings.Currency.Format);
                DepositAmount.Validate();
            }
        }

        /// <summary>
        /// Same pattern as MinDepositAmount; ReloadDepositParam sets it to the smaller of the first
        /// account's available amount and the configured maximum.
        /// </summary>
        public decimal MaxDepositAmount
        {
            get => _MaxDepositAmount;
            private set
            {
                if (_MaxDepositAmount == value)
                    return;
                _MaxDepositAmount = value;
                RaisePropertyChanged();
                _depositamountMaximumRule.MaximumValue = value;
                _depositamountMaximumRule.ValidationMessage = "The maximum deposit for this option is " + CurrencyCode + " "
                    + value.ToString(_settings.Currency.Format);
                DepositAmount.Validate();
            }
        }

        public bool TermsAndConditions
        {
            get => _termsAndConditions;
            set
            {
                if (_termsAndConditions == value)
                    return;
                _termsAndConditions = value;
                RaisePropertyChanged();
                // Accepting the terms is one of the DepositCommand conditions, so the button state
                // is refreshed here.
                DepositCommand.RaiseCanExecuteChanged();
            }
        }

        public bool ErrorMessageVisibility
        {
            get => _errorMessageVisibililty;
            set
            {
                if (_errorMessageVisibililty == value)
                    return;
                _errorMessageVisibililty = value;
                RaisePropertyChanged();
            }
        }

        public string ErroMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                RaisePropertyChanged();
            }
        }

        public bool IsMinMaxZero
        {
            get => _isMinMaxZero;
            set
            {
                if (_isMinMaxZero == value) return;
                _isMinMaxZero = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Filled by the constructor and replaced after a successful account add;
        /// SelectedAccountIndex indexes into it.
        /// </summary>
        public ObservableCollection<UIAccountInfo> AccountsInfo { get; set; } = new ObservableCollection<UIAccountInfo>();

        /// <summary>
        /// -1 means no account chosen, which keeps DepositCommand disabled.
        /// </summary>
        private int _selectedAccountIndex = -1;

        public RelayCommand AmountClearCommand => _amountClearCommand
            ?? (_amountClearCommand = new RelayCommand(AmountClearCommandExecute, AmountClearCommandCanExecute));

        bool AmountClearCommandCanExecute()
        {
            return true;
        }

        void AmountClearCommandExecute()
        {
            // Resets the entry to null; an empty value alone keeps DepositCommand disabled.
            DepositAmount.Initialize(null);
        }

        public string CurrencyCode
        {
            get { return _currencyCode; }
            set
            {
                _currencyCode = value;
                RaisePropertyChanged();
            }
        }

        public string AvailableAmount
        {
            get { return _availableAmount; }
            set
            {
                _availableAmount = value;
                RaisePropertyChanged();
            }
        }

        public RelayCommand AddAccountCommand => _addAccountCommand
            ?? (_addAccountCommand = new RelayCommand(AddAccountCommandExecute, AddAccountCommandCanExecute));

        bool AddAccountCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Opens the add-account modal, waits for its result, and on success refetches the account
        /// list and limits.
        /// </summary>
        async void AddAccountCommandExecute()
        {
            // Adding is allowed only while fewer than 4 accounts are listed; at 4 or more an
            // information alert is shown instead.
            if (AccountsInfo != null && AccountsInfo.Count 
                < 4)
            {

                try
                {
                    VmPXPVipPreferedAddAccount vmPxpVipPreferedaddAccount = new VmPXPVipPreferedAddAccount();

                    await _nav.PushModal(ViewKey.PXPVipPreferedAddAccount, vmPxpVipPreferedaddAccount);

                    string result = null;

                    try
                    {
                        // Cancelling the modal surfaces as OperationCanceledException and leaves
                        // result null, so nothing is reloaded.
                        result = await vmPxpVipPreferedaddAccount.Execute();
                    }
                    catch (OperationCanceledException)
                    {
                        // user chose to cancel, ignore
                    }
                    catch (Exception ex)
                    {
                        await _notify.HandleException(ex);
                    }
                    finally
                    {
                        // The modal is popped whether the add succeeded, was cancelled or failed.
                        _nav.PopModal();
                    } 

                    // Matched case-insensitively through ToLower, so "Success" and "SUCCESS" also
                    // trigger the reload; any other text leaves the list unchanged.
                    if (!string.IsNullOrEmpty(result) && result.ToLower().Equals("success"))
                    {
                        // This label must match the one GettingVipPreferedInfo removes in its
                        // finally block.
                        AddBusy("Fetching Accounts...");
                        GetVIPPreferredInfoResponse itm = null;
                        itm = await GettingVipPreferedInfo(itm);
                        if (itm != null)
                        {
                            // The list is cleared only after a new response has arrived, so a
                            // failed fetch keeps the old accounts.
                            AccountsInfo.Clear();
                            _VipPreferedInfoResponse = itm;
                            foreach (VIPPreferredAccountInfo data in itm.BankAccounts)
                            {
                                // Accounts with neither an account nor a routing number are
                                // skipped; one with only a routing number is kept with an empty
                                // masked number.
                                if (!string.IsNullOrEmpty(data.CheckAccountNumber) || !string.IsNullOrEmpty(data.CheckRoutingNumber))
                                {
                                    UIAccountInfo accountInfo = new UIAccountInfo();
                                    accountInfo.AvailableAmount = data.AvailableAmount;
                                    accountInfo.CheckAccountNumber = data.CheckAccountNumber;
                                    accountInfo.CheckBankName = data.CheckBankName;
                                    accountInfo.CheckRoutingNumber = data.CheckRoutingNumber;
                                    accountInfo.VIPPreferredAccountNumber = data.VIPPreferredAccountNumber;
                                    // Shows only the last two digits, e.g. "12345678" becomes
                                    // Mask(0, 6) = "XXXXXX78"; for one- or two-character numbers
                                    // the mask length is 0 and the number is shown as is.
                                    accountInfo.MaskedAccountNumber = string.IsNullOrEmpty(data.CheckAccountNumber) ? string.Empty : data.CheckAccountNumber.Mask(0, Math.Max(0, data.CheckAccountNumber.Length - 2));
                                    AccountsInfo.Add(accountInfo);
                                }
                            }

                            // Limits are reloaded only when at least one usable account remains;
                            // otherwise the previous minimum and maximum stay in place.
                            if (AccountsInfo != null && AccountsInfo.Count > 0)
                            {
                                ReloadDepositParam(itm);
                            }
                        }

                    }
                }
                catch (OperationCanceledException)
                {
                    // user chose to cancel, ignore
                }
                catch (Exception ex)
                {
                    await _notify.HandleException(ex);
                }

            }
            else
            {
                await _interact.DisplayAlert("Information", "Please note that you can only have a maximum of 4 bank accounts active with VIP Preferred Program.  " +
                    "To deactivate any of the bank account(s), please call Global Payments helpdesk at 1-800-500-1973", "OK");
            }
        }
        /// <summary>
        /// Returns the passed-in value unchanged when the service call throws, after reporting the
        /// error, so the caller gets null and skips the reload; the busy label is removed in every
        /// case.
        /// </summary>
        async Task<GetVIPPreferredInfoResponse> GettingVipPreferedInfo(GetVIPPreferredInfoResponse resp)
        {
            try
            {
                resp = await _svcFactory.CreateMobileCashierService().GetVIPPreferredInfo();
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Fetching Accounts...");
            }

            return resp;
        }

        bool _termsandcondtionsVisibility;
        public bool TermsAndCondtionsVisibility
        {
            get => _termsandcondtionsVisibility;
            set 
            {
                if (_termsandcondtionsVisibility == value)
                    return;
                _termsandcondtionsVisibility = value;
                RaisePropertyChanged();
            }
        }

        string _termsandconditionsUrl;
        public string TermsAndConditionsUrl
        {
            get => _termsandconditionsUrl;
            set
            {
                if (_termsandconditionsUrl == value)
                    return;
                _termsandconditionsUrl = value;
                RaisePropertyChanged();
            }
        }

        RelayCommand _termsandconditionsCommand;
        public RelayCommand TermsAndConditionsCommand => _termsandconditionsCommand
            ?? (_termsandconditionsCommand = new RelayCommand(TermsAndConditionsCommandExecute, TermsAndConditionsCommandCanExecute));

        bool TermsAndConditionsCommandCanExecute()
        {
            return true;
        }

        void TermsAndConditionsCommandExecute()
        {
            // Each execution flips the visibility, so the same command both shows and hides the
            // terms.
            TermsAndCondtionsVisibility = !TermsAndCondtionsVisibility;
        }

        RelayCommand _depositCommand;
        public RelayCommand DepositCommand => _depositCommand
            ?? (_depositCommand = new RelayCommand(DepositCommandExecute, DepositCommandCanExecute));

        bool DepositCommandCanExecute()
        {
            // All five conditions must hold; the setters of TermsAndConditions and
            // SelectedAccountIndex and the amount's change handler raise CanExecuteChanged so this
            // is re-evaluated.
            return !IsBusy
                && DepositAmount.IsValid && !string.IsNullOrEmpty(DepositAmount.Value) && SelectedAccountIndex >= 0
                && TermsAndConditions;
        }

        string _depositSuccessMessage = string.Empty;
        /// <summary>
        /// Sends the deposit for the selected account and maps the outcome, or each kind of
        /// failure, onto the task returned by Execute.
        /// </summary>
        async void DepositCommandExecute()
        {
            // Any error left from an earlier attempt is hidden before the new request.
            ErroMessage = string.Empty;
            ErrorMessageVisibility = false;

            AddBusy("Please wait...");

            try
            {
                var cashier = _svcFactory.CreateMobileCashierService();
                // SelectedAccountIndex is at least 0 here because DepositCommandCanExecute
                // requires it.
                UIAccountInfo uiaccountInfo = AccountsInfo[SelectedAccountIndex];
                // The selected row is copied back into a plain VIPPreferredAccountInfo, so
                // MaskedAccountNumber is not part of the request.
                VIPPreferredAccountInfo vipAccountInfo = new VIPPreferredAccountInfo();
                vipAccountInfo.AvailableAmount = uiaccountInfo.AvailableAmount;
                vipAccountInfo.CheckAccountNumber = uiaccountInfo.CheckAccountNumber;
                vipAccountInfo.CheckBankName = uiaccountInfo.CheckBankName;
                vipAccountInfo.CheckRoutingNumber = uiaccountInfo.CheckRoutingNumber;
                vipAccountInfo.VIPPreferredAccountNumber = uiaccountInfo.VIPPreferredAccountNumber;
                // Per-request timeout read from configuration in the constructor, 30 seconds by
                // default.
                vipAccountInfo.RequestTimeout = PXPVipPreferredTimeSpan;
                depositamount = DepositAmount.Value;

                // decimal.Parse uses the current culture; the amount has already passed
                // IsValidDecimalOrNullRule for the button to be enabled.
                DepositResp response = await cashier.VIPPreferredDeposit(new VIPPreferredDepositForm()
                {
                    Amount = decimal.Parse(DepositAmount.Value),
                    AccountInfo = vipAccountInfo
                });

               
                
                // A null response is reported as Pending rather than as a failure.
                if (response != null)
                {
                    
                    // Tracking runs only when the snapshot parses; the deposit itself has already
                    // gone through either way.
                    if (decimal.TryParse(depositamount, out decimal result))
                    {
                        // Not awaited, so the first-deposit check runs alongside the tracking
                        // below.
                        FirstDepositTracking(result);

                        //// Track event
                        _eventTracker?.Deposited(_main.AcctNum, result, "VIP PREFERED");
                        var _appTracker = Xamarin.Forms.DependencyService.Resolve<IApplicationTrackingService>();
                        AppEvent.Instance.Product = Product.SPORTS.ToString();
                        AppEvent.Instance.SportsDepositMethod = "VIPPREFERED";
                        AppEvent.Instance.EventType = EVENTS.DEPOSIT.ToString();
                        // The FCM id is attached only when a non-empty token is stored in the
                        // application properties.
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Xamarin.Forms.Application.Current.Properties["Fcmtocken"].ToString()))
                            AppEvent.Instance.FCMId = Xamarin.Forms.Application.Current.Properties["Fcmtocken"].ToString();
                        _appTracker.registerAppEvent();

                        //// Track country and profile
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Xamarin.Forms.Application.Current.Properties["Fcmtocken"].ToString()) && string.IsNullOrEmpty(AppEvent.Instance.Country))
                        {
                            var deviceinfo = Xamarin.Forms.DependencyService.Resolve<IMoreDeviceInfo>();
                            deviceinfo.GetDeviceCountryState();
                        }


                    }
                    depositamount = string.Empty;

                    // The success text comes from the string table, or the built-in text, chosen
                    // in the constructor.
                    _taskCompletionSource.SetResult(new GetPXPTptcResponse()
                    {
                        Status = TptcTransStatus.Approved,
                        ISOFriendlyMessage = _depositSuccessMessage
                    });
                }
                else
                {
                //Added to handle Null Exception and to provide proper Information to user.

                    _taskCompletionSource.SetResult(new GetPXPTptcResponse()
                    {
                        Status = TptcTransStatus.Pending,
                        ISOFriendlyMessage = "Payment is being proccessed. please wait"
                       
                    });
                }
            }
            catch (OperationCanceledException)
            {
                // Ignore...
            }
            catch (TimeoutException ex)
            {
                // A timeout shows an alert and cancels the task without recording a deposit error.
                await _interact.DisplayAlert("Information", "Its taking longer than usual. Please check your Transaction History or call Global Payment at 1-800-500-1973 for assistance", "Ok");
                _taskCompletionSource.SetCanceled();
                //// dont record a deposit error in analytics
            }
            catch (ApiFaultException2 apiFaultEx)
            {
                // Every API fault clears the entered amount before the reason is examined.
                DepositAmount.Initialize(null);

                switch (apiFaultEx.Reason)
                {
                    // An RG limit fault is shown as a validation error on the amount: the rule
                    // gets the exception and message, then revalidation displays it. The account
                    // choice and terms acceptance are reset so the user must choose again.
                    case ApiFaultReason.RgDepositLimitExceeded:
                        string message = "Player Limit Exceeded";
                        _strings.TryGetValue("Fault.Message.RgDepositLimitExceeded", out message);
                        _rgDepositAmountRule.Exception = apiFaultEx;
                        _rgDepositAmountRule.ValidationMessage = message;
                        DepositAmount.Validate();

                        SelectedAccountIndex = -1;
                        TermsAndConditions = false;
                        DepositCommand.RaiseCanExecuteChanged();

                        break;
                    case ApiFaultReason.InsufficientFunds:
                        // Insufficient funds complete the task as Rejected with a fixed message.
                        _taskCompletionSource.SetResult(new GetPXPTptcResponse()
                        {
                            Status = TptcTransStatus.Rejected,
                            ISOFriendlyMessage = "Your account has insufficient funds for this transaction."
                        });
                        break;
                    case ApiFaultReason.NotAuthorized:
                        // The NotAuthorized message is broadcast, then the task is cancelled.
                        Services.Messaging.Send(this, MessageType.NotAuthorized);
                        await Task.WhenAll();
                        _taskCompletionSource.SetCanceled();
                        break;
                    case ApiFaultReason.InvalidPlayerSession:
                        // The session message is broadcast and an alert shown before the task is
                        // cancelled.
                        Services.Messaging.Send(this, MessageType.InvalidPlayerSession);

                        await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");

                        _taskCompletionSource.SetCanceled();
                        break;
                    default:
                        // Other faults show their message inline; the task is not completed here,
                        // so the awaiting caller keeps waiting while the user sees the error.
                        ErroMessage = apiFaultEx.Message;
                        ErrorMessageVisibility = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any other exception is reported and the task cancelled.
                await _notify.HandleException(ex);
                _taskCompletionSource.SetCanceled();
            }
            finally
            {
                // Runs on every path, including the early cancellations, so the busy label never
                // stays behind.
                RemoveBusy("Please wait...");
            }
        }

        /// <summary>
        /// Reports a first deposit at most once per account on this device, using an application
        /// property as the marker.
        /// </summary>
        async void FirstDepositTracking(decimal resultamount)
        {
            var service = _svcFactory.CreateMobileCashierService();
            // Skipped when disabled by configuration or when a marker for this account number
            // already exists, whatever its value.
            if (IsFirstDepositTrackEnable && !Application.Current.Properties.ContainsKey("IsFirstDepositTrack" + _main.AcctNum))
            {
                try
                {
                    bool isfirstdeposit = await service.CheckForOnlineFirstDeposit();
                    if (isfirstdeposit)
                    {
                        _eventTracker?.FirstDeposit(_main.AcctNum, resultamount, "VIP PREFERED");
                        // The marker is saved as true or false, so the server check is not
                        // repeated for this account; if the check throws, no marker is written and
                        // it runs again on the next deposit.
                        Application.Current.Properties["IsFirstDepositTrack" + _main.AcctNum] = true;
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
                catch (Exception ex)
                {
                    //// dont record a deposit error in analytics
                }

            }
        }

        /// <summary>
        /// Resolves its services from the container, reads the timeout and tracking settings,
        /// builds the account list and validation rules, and loads the limits from the response
        /// passed in.
        /// </summary>
        public VmPXPVipPreferedDeposit(GetVIPPreferredInfoResponse resp)
        {
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _eventTracker = DependencyService.Get<IEventTrackerService>();
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            this.depositamount = string.Empty;
            this.IsMinMaxZero = false;
            _VipPreferedInfoResponse = resp;
            bool isFirstDepositTrackEnable;
            // A missing setting falls back to "true"; a value that does not parse as a boolean
            // turns tracking off.
            if (bool.TryParse(_settings.ConfigStore.GetValue("MobileService.App.IsFirstDepositTrackEnable", "true"), out isFirstDepositTrackEnable))
            {
                IsFirstDepositTrackEnable = isFirstDepositTrackEnable;
            }
            else
            {
                IsFirstDepositTrackEnable = false;
            }

            // Seconds from configuration, e.g. "45" gives 45 seconds; a value that is not an
            // integer falls back to 30.
            if (int.TryParse(_settings.ConfigStore.GetValue("MobileService.App.VIPPreferredTimeout", "30"), out int validtimeout))
            {
                PXPVipPreferredTimeSpan = new TimeSpan(0, 0, validtimeout);
            }
            else
            {
                PXPVipPreferredTimeSpan = new TimeSpan(0, 0, 30);
            }

            // Same filtering and masking as the reload after an account is added.
            foreach (VIPPreferredAccountInfo data in resp.BankAccounts)
            {
                if (!string.IsNullOrEmpty(data.CheckAccountNumber) || !string.IsNullOrEmpty(data.CheckRoutingNumber))
                {
                    UIAccountInfo accountInfo = new UIAccountInfo();
                    accountInfo.AvailableAmount = data.AvailableAmount;
                    accountInfo.CheckAccountNumber = data.CheckAccountNumber;
                    accountInfo.CheckBankName = data.CheckBankName;
                    accountInfo.CheckRoutingNumber = data.CheckRoutingNumber;
                    accountInfo.VIPPreferredAccountNumber = data.VIPPreferredAccountNumber;
                    accountInfo.MaskedAccountNumber = string.IsNullOrEmpty(data.CheckAccountNumber) ? string.Empty : data.CheckAccountNumber.Mask(0, Math.Max(0, data.CheckAccountNumber.Length - 2));
                    AccountsInfo.Add(accountInfo);
                }
            }

            // The rules are added in this order and all run on each Validate call; the minimum,
            // maximum and RG rules are the field instances changed later.
            DepositAmount.Validations.Add(new IsValidDecimalOrNullRule { ValidationMessage = "Invalid amount." });
            DepositAmount.Validations.Add(new IsNotNegativeDecimalRule { ValidationMessage = "Amount cannot be negative." });
            DepositAmount.Validations.Add(_depositamountMinimumRule);
            DepositAmount.Validations.Add(_depositamountMaximumRule);
            DepositAmount.Validations.Add(_rgDepositAmountRule);

            // Keeps the RG rule reset and DepositCommand state in step with edits to the amount.
            DepositAmount.PropertyChanged += DepositAmount_PropertyChanged;

            // Set before ReloadDepositParam so the limit messages built in the setters include the
            // currency code.
            CurrencyCode = _settings.ConfigStore.GetValue("MobilePXPCard.CurrencyCode", "USD");

            ReloadDepositParam(resp);

            // A lookup that returns its own key is treated as missing, and the built-in address is
            // used.
            TermsAndConditionsUrl = _strings["PXPVipPrefered.EnrollmentTermsConditionsUrl"] != "PXPVipPrefered.EnrollmentTermsConditionsUrl" ?
                    _strings["PXPVipPrefered.EnrollmentTermsConditionsUrl"] : "https://www.vippreferred.com/en/terms-of-service";

            _depositSuccessMessage = _strings["PXPVipPrefered.DepositSuccessMessage"] != "PXPVipPrefered.DepositSuccessMessage" ?
                   _strings["PXPVipPrefered.DepositSuccessMessage"] : "Deposit was successful, transaction will appear in your bank account within 72 hours.";

            // With no usable account the add-account flow starts immediately; it runs without
            // being awaited while the constructor returns.
            if (AccountsInfo.Count <= 0)
            {
                AddAccountCommand.Execute(null);
            }
        }

        private TimeSpan PXPVipPreferredTimeSpan;
        private bool IsFirstDepositTrackEnable;

        /// <summary>
        /// Loads the limits from a response and resets the entry, e.g. first account available 500
        /// and MaxAmount 1000 give MaxDepositAmount 500; a missing MaxAmount gives 0.
        /// </summary>
        void ReloadDepositParam(GetVIPPreferredInfoResponse resp)
        {
            MinDepositAmount = resp.DepositInfo.MinAmount.HasValue ? resp.DepositInfo.MinAmount.Value : decimal.Zero;

            if (AccountsInfo.Count > 0)
            {
                // Both the shown available amount and the maximum come from the first listed
                // account, not from the selected one.
                AvailableAmount = AccountsInfo[0].AvailableAmount.ToString();
            }
            if (AccountsInfo.Count > 0)
            {
                var availableamount = AccountsInfo[0].AvailableAmount;
                var max = resp.DepositInfo.MaxAmount.HasValue ? resp.DepositInfo.MaxAmount.Value : decimal.Zero;
                var depositable = Math.Min(availableamount, max);
                MaxDepositAmount = depositable;
            }
            else
            {
                MaxDepositAmount = decimal.Zero;
            }

            // A zero maximum, from no accounts, a missing MaxAmount or no funds, sets
            // IsMinMaxZero.
            if (MaxDepositAmount == decimal.Zero)
            {
                IsMinMaxZero = true;
            }
            else
            {
                IsMinMaxZero = false;
            }

            // Clearing the entry after the limits change avoids keeping an amount checked against
            // the old bounds.
            DepositAmount.Initialize(null);
        }

        /// <summary>
        /// Reacts to the validatable amount's own change events.
        /// </summary>
        void DepositAmount_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // A fresh value drops the fault kept from an RG limit rejection before
                // revalidating, so the RG rule is checked again from a clean state.
                _rgDepositAmountRule.Exception = null;
                DepositAmount.Validate();
                DepositCommand.RaiseCanExecuteChanged();
            }
            else if (e.PropertyName == "IsValid")
            {
                DepositCommand.RaiseCanExecuteChanged();
            }
        }

        public int SelectedAccountIndex
        {
            get => _selectedAccountIndex;
            set
            {
                // Returns early only when the index is already negative and the same value is set
                // again; every other assignment notifies and refreshes DepositCommand.
                if (_selectedAccountIndex < 0 && _selectedAccountIndex == value)
                    return;

                _selectedAccountIndex = value;
                RaisePropertyChanged();

                DepositCommand.RaiseCanExecuteChanged();
            }
        }
    }

    /// <summary>
    /// List row for an account; ToString returns the masked number, so any display that falls back
    /// to ToString shows it masked.
    /// </summary>
    public class UIAccountInfo : VIPPreferredAccountInfo
    {
        public string MaskedAccountNumber { get; set; }
        public override string ToString()
        {
            return MaskedAccountNumber;
        }
    }

    public static class StringExtensions
    {
        public static string Mask(this string source, int start, int maskLength)
        {
            return Mask(source, start, maskLength, 'X');
        }
        /// <summary>
        /// Replaces maskLength characters from start with maskCharacter and keeps the rest, e.g.
        /// "12345678" with start 0 and length 6 gives "XXXXXX78".
        /// </summary>
        public static string Mask(this string source, int start, int maskLength, char maskCharacter)
        {
            // start must be a valid index, so an empty source always throws here, even with a zero
            // mask length.
            if (start > source.Length - 1)
            {
                throw new ArgumentException("Start position is greater than string length");
            }

            if (maskLength > source.Length)
            {
                throw new ArgumentException("Mask length is greater than string length");
            }

            // Rejects ranges that run past the end, e.g. start 3 with length 6 on an 8-character
            // string.
            if ((start + maskLength) > source.Length)
            {
                throw new ArgumentException("Start position and mask length imply more characters than are present");
            }

            string mask = new string(maskCharacter, maskLength);

            string unmaskedStart = source.Substring(0, start);
            // Everything after the masked range is kept unchanged; when the range reaches the end
            // this is an empty string.
            string unmaskedEnd = source.Substring(start + maskLength, source.Length - start - maskLength);
            string result = unmaskedStart + mask + unmaskedEnd;

            return result;
        }
    }
}
