/*
 * Lets the player withdraw money to one of their registered bank accounts and reports the outcome
 * to whoever awaits Execute. The constructor taking a response builds AccountsInfo from its bank
 * accounts. It adds the amount validation rules and then starts LoadBalance without awaiting it.
 * LoadBalance sets the minimum and maximum bounds once the withdrawable balance arrives; until
 * then both bounds are zero. Adding an account opens a modal and, on success, rebuilds
 * AccountsInfo from a fresh server response. Withdrawing sends the amount and the account at
 * SelectedAccountIndex to the cashier service, then sets the shared completion source to a result
 * or a cancellation.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Platform;
using MELNOVIK.MVVM;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;
using TransStatus = MELNOVIK.Model.Cashier.TptcTransStatus;

namespace MELNOVIK.ViewModels.Account
{
    /// <summary>
    /// View model for withdrawing to one of the player's registered bank accounts; the outcome is
    /// handed back through the task returned by Execute.
    /// </summary>
    public class VmPXPVipPreferedWithdrawal : VmStgBase
    {
        /// <summary>
        /// Pushes and pops the add-account modal.
        /// </summary>
        private readonly NavigationService2 _nav;
        /// <summary>
        /// Reports exceptions caught by the load, add-account and withdraw paths.
        /// </summary>
        private readonly VmNotification _notify;
        private readonly SettingsService _settings;
        private readonly StringService _strings;
        /// <summary>
        /// Creates a new player or cashier service for each request rather than holding one.
        /// </summary>
        protected readonly IApiServiceFactory _svcFactory;
        /// <summary>
        /// Completed at most once per instance: a second SetResult or SetCanceled would throw, so
        /// each withdraw path sets it exactly once or not at all.
        /// </summary>
        private readonly TaskCompletionSource<GetPXPTptcResponse> _taskCompletionSource = new TaskCompletionSource<GetPXPTptcResponse>();
        /// <summary>
        /// Shows the information and session alerts.
        /// </summary>
        private readonly InteractionService _interact;
        /// <summary>
        /// The minimum and maximum rules get their bounds and messages only from the
        /// MinWithdrawalAmount and MaxWithdrawalAmount setters.
        /// </summary>
        private readonly MELNOVIK.Validation.DecimalMinimumRule _depositamountMinimumRule = new MELNOVIK.Validation.DecimalMinimumRule();
        private readonly MELNOVIK.Validation.DecimalMaximumRule _depositamountMaximumRule = new MELNOVIK.Validation.DecimalMaximumRule();
        /// <summary>
        /// Its Exception is cleared on every change of the amount value.
        /// </summary>
        private readonly RGLimitExceptionValidation _rgDepositAmountRule = new RGLimitExceptionValidation();
        private PXPPaymentMethod _paymentMethod;
        private string _pageTitle;
        /// <summary>
        /// Kept as a display string padded to two decimals, not as a decimal.
        /// </summary>
        private string _playerAccountBalance;

        /// <summary>
        /// Becomes true only for API faults other than insufficient funds, not-authorized and
        /// invalid-session. Each withdraw attempt resets it to false.
        /// </summary>
        public bool ErrorMessageVisibility
        {
            get { return _errorMessageVisibililty; }
            set
            {
                // Skips notification when the value is unchanged.
                if (_errorMessageVisibililty == value) return;

                _errorMessageVisibililty = value;
                RaisePropertyChanged(nameof(ErrorMessageVisibility));
            }
        }

        /// <summary>
        /// Raises a change notification even when the same text is set again.
        /// </summary>
        public string ErroMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErroMessage));
            }
        }
        public PXPPaymentMethod PaymentMethod
        {
            get { return _paymentMethod; }
            set
            {
                _paymentMethod = value;
                RaisePropertyChanged(nameof(PaymentMethod));
            }
        }

        public string PageTitle
        {
            get { return _pageTitle; }
            set
            {
                _pageTitle = value;
                RaisePropertyChanged(nameof(PageTitle));
            }
        }
        /// <summary>
        /// Only LoadBalance sets it, and the padding steps there assign it more than once, raising
        /// a notification each time.
        /// </summary>
        public string PlayerAccountBalance
        {
            get { return _playerAccountBalance; }
            private set
            {
                if (_playerAccountBalance == value) return;

                _playerAccountBalance = value;
                RaisePropertyChanged(nameof(PlayerAccountBalance));
            }
        }
        private decimal _minWithdrawalAmount;
        public decimal MinWithdrawalAmount
        {
            get { return _minWithdrawalAmount; }
            // Only LoadBalance sets it, from the response's minimum.
            private set
            {
                if (_minWithdrawalAmount == value) return;

                _minWithdrawalAmount = value;
                RaisePropertyChanged(nameof(MinWithdrawalAmount));
                // Changing the bound revalidates the current amount at once, so an amount entered
                // before the limits loaded is rechecked against them.
                _depositamountMinimumRule.MinimumValue = value;
                // Uses CurrencyCode, which the constructor sets before LoadBalance runs, so the
                // message carries the configured code.
                _depositamountMinimumRule.ValidationMessage = "Please enter an amount greater than the minimum withdrawal of " + CurrencyCode + " " + value.ToString(_settings.Currency.Format);
                // Runs every rule, not only the minimum rule, so IsValid reflects the new bound at
                // once.
                VIPPreferedWithdrawalAmount.Validate();
            }
        }

        private decimal _MaxWithdrawalAmount;
        public decimal MaxWithdrawalAmount
        {
            get { return _MaxWithdrawalAmount; }
            private set
            {
                if (_MaxWithdrawalAmount == value) return;

                _MaxWithdrawalAmount = value;
                // Same as the minimum: the rule's bound and message follow the new value and the
                // amount is revalidated.
                RaisePropertyChanged(nameof(MaxWithdrawalAmount));
                // Bound comes from LoadBalance as the smaller of balance and configured maximum.
                _depositamountMaximumRule.MaximumValue = value;
                _depositamountMaximumRule.ValidationMessage = "The maximum withdrawal for this option is " + CurrencyCode + " " + value.ToString(_settings.Currency.Format);
                VIPPreferedWithdrawalAmount.Validate();
            }
        }

        private RelayCommand _amountClearCommand;
        /// <summary>
        /// Created lazily on first access and then reused.
        /// </summary>
        public RelayCommand AmountClearCommand => _amountClearCommand ?? (_amountClearCommand = new RelayCommand(AmountClearCommandExecute, AmountClearCommandCanExecute));

        private bool AmountClearCommandCanExecute()
        {
            return true;
        }

        private void AmountClearCommandExecute()
        {
            // Resets the amount to null. The validation rules accept this, but
            // WithdrawCommandCanExecute still rejects an empty value.
            VIPPreferedWithdrawalAmount.Initialize(null);
        }

        private string _currencyCode;
        /// <summary>
        /// Filled from config in the constructor and read by the rule messages built when the
        /// bounds change.
        /// </summary>
        public string CurrencyCode
        {
            get { return _currencyCode; }
            set
            {
                _currencyCode = value;
                RaisePropertyChanged(nameof(CurrencyCode));
            }
        }
        /// <summary>
        /// The amount stays a string so typed text can be validated before it is parsed to a
        /// decimal at withdrawal.
        /// </summary>
        public ValidatableObject<string> VIPPreferedWithdrawalAmount { get; } = new ValidatableObject<string>(true);

        private RelayCommand _withdrawCommand;
        /// <summary>
        /// Supplies WithdrawalInfo to LoadBalance. A successful add-account reload replaces it, but
        /// the bounds are not recomputed then.
        /// </summary>
        private GetVIPPreferredInfoResponse resp;

        /// <summary>
        /// Leaves every service field null; only the constructor taking a response wires services,
        /// validations and the account list.
        /// </summary>
        public VmPXPVipPreferedWithdrawal()
        {

        }
        /// <summary>
        /// Requires a non-null resp with a non-null BankAccounts, because both are dereferenced
        /// directly here.
        /// </summary>
        public VmPXPVipPreferedWithdrawal(GetVIPPreferredInfoResponse resp)
        {
            this.resp = resp;
            // All services come from the default SimpleIoc container, so they must be registered
            // before this view model is built.
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();

            int seconds;
            // A missing or non-numeric config value falls back to 30 seconds; the value becomes
            // the request timeout sent with each withdrawal.
            if (int.TryParse(_settings.ConfigStore.GetValue("MobileService.App.VIPPreferredTimeout", "30"), out seconds))
            {
                // For example, a config value of "45" gives a 45-second timeout.
                PXPVipPreferredTimeSpan = new TimeSpan(0, 0, seconds);
            }
            else
            {
                PXPVipPreferredTimeSpan = new TimeSpan(0, 0, 30);
            }
            // Account order follows the response, and SelectedAccountIndex indexes into this
            // order.
            foreach (var bankAccount in resp.BankAccounts)
            {
                // Skips entries with neither an account number nor a routing number.
                if (!string.IsNullOrEmpty(bankAccount.CheckAccountNumber) || !string.IsNullOrEmpty(bankAccount.CheckRoutingNumber))
                {
                    UIAccountInfo AccountItem = new UIAccountInfo();
                    AccountItem.AvailableAmount = bankAccount.AvailableAmount;
                    AccountItem.CheckAccountNumber = bankAccount.CheckAccountNumber;
                    AccountItem.CheckBankName = bankAccount.CheckBankName;
                    AccountItem.CheckRoutingNumber = bankAccount.CheckRoutingNumber;
                    // Carried unchanged into the withdrawal form when this account is chosen.
                    AccountItem.VIPPreferredAccountNumber = bankAccount.VIPPreferredAccountNumber;
                    // Masks all but the last two characters of the account number, e.g. "12345678"
                    // keeps only "78" visible.
                    AccountItem.MaskedAccountNumber = string.IsNullOrEmpty(bankAccount.CheckAccountNumber) ? string.Empty : bankAccount.CheckAccountNumber.Mask(0, Math.Max(0, bankAccount.CheckAccountNumber.Length - 2));
                    // An entry with only a routing number is kept and gets an empty masked number.
                    AccountsInfo.Add(AccountItem);
                }
            }
            // Rules run in this order; the minimum and maximum rules start at zero until
            // LoadBalance sets them.
            VIPPreferedWithdrawalAmount.Validations.Add(new MELNOVIK.MVVM.IsValidDecimalOrNullRule { ValidationMessage = "Invalid amount." });
            VIPPreferedWithdrawalAmount.Validations.Add(new MELNOVIK.MVVM.IsNotNegativeDecimalRule { ValidationMessage = "Amount cannot be negative." });
            VIPPreferedWithdrawalAmount.Validations.Add(_depositamountMinimumRule);
            VIPPreferedWithdrawalAmount.Validations.Add(_depositamountMaximumRule);
            VIPPreferedWithdrawalAmount.Validations.Add(_rgDepositAmountRule);
            // Subscribed before Initialize so resetting the value also refreshes the withdraw
            // command.
            VIPPreferedWithdrawalAmount.PropertyChanged += VIPPreferedWithdrawalAmount_PropertyChanged;
            // Set before Initialize and LoadBalance so the validation messages built later include
            // the currency code.
            CurrencyCode = _settings.ConfigStore.GetValue("MobilePXPCard.CurrencyCode", "USD");
            // Starts with no amount, so the withdraw command stays disabled until the player types
            // one.
            VIPPreferedWithdrawalAmount.Initialize(null);
            // Not awaited: the constructor returns while the balance loads, and the bounds stay at
            // zero until it finishes.
            LoadBalance();
        }

        /// <summary>
        /// Each call returns the same task. An awaiter sees a cancellation as a
        /// TaskCanceledException, and a result carries the status and the message to show.
        /// </summary>
        internal Task<GetPXPTptcResponse> Execute()
        {
            return _taskCompletionSource.Task;
        }

        /// <summary>
        /// async void: exceptions are caught here because none can reach the caller.
        /// </summary>
        private async void LoadBalance()
        {
            // The busy key must match the one removed in the finally block below.
            AddBusy("Loading");
            try
            {
                var mobilePlayerSvc = _svcFactory.CreateMobilePlayerService();
                var balanceResp = await mobilePlayerSvc.GetBalance();
                // A null balance response leaves the displayed balance empty and both bounds at
                // zero.
                if (balanceResp != null)
                {
                    // Rounds to two places and pads to exactly two decimals, e.g. 12 becomes
                    // "12.00" and 12.5 becomes "12.50".
                    PlayerAccountBalance = Math.Round(balanceResp.WithdrawableBalance, 2).ToString();
                    if (!string.IsNullOrEmpty(PlayerAccountBalance))
                    {
                        // A whole number such as "12" has no separator and gets ".00".
                        if (!PlayerAccountBalance.Contains("."))
                        {
                            PlayerAccountBalance += ".00";
                        }
                        else
                        {
                            // After the split, values[1] holds the digits after the point, e.g.
                            // "5" for "12.5".
                            string[] values = PlayerAccountBalance.Split('.');
                            string fractionDigits = values[1];

                            if (string.IsNullOrEmpty(fractionDigits))
                            {
                                PlayerAccountBalance += "00";
                            }
                            else if (fractionDigits.Length == 1)
                            {
                                // A single fraction digit is padded, so "12.5" becomes "12.50".
                                PlayerAccountBalance += "0";
                            }
                        }
                    }
                    // A missing minimum means zero.
                    MinWithdrawalAmount = (resp.WithdrawalInfo.MinAmount != null) ? resp.WithdrawalInfo.MinAmount.Value : 0;
                    var WithdrawableBalance = balanceResp.WithdrawableBalance;
                    // A null configured maximum becomes 0 here before the Math.Min below.
                    var MaxAmount = (resp.WithdrawalInfo.MaxAmount != null) ? resp.WithdrawalInfo.MaxAmount.Value : 0;
                    // The effective maximum is the smaller of the withdrawable balance and the
                    // configured maximum, e.g. balance 300 and max 500 give 300; a missing max
                    // counts as 0 and so caps every amount at 0.
                    var MaxWithdrawalAmountValue = Math.Min(WithdrawableBalance, MaxAmount);
                    // The setter pushes the bound into the maximum rule and revalidates the
                    // current amount.
                    MaxWithdrawalAmount = MaxWithdrawalAmountValue;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported, and the bounds keep their previous values.
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Loading");
            }
        }


        private bool _errorMessageVisibililty;
        private string _errorMessage;
        /// <summary>
        /// Set once in the constructor and copied into each withdrawal request as RequestTimeout.
        /// </summary>
        private TimeSpan PXPVipPreferredTimeSpan;

        #region Add Account

        /// <summary>
        /// The bound list of accounts, rebuilt in place after a successful add so the same
        /// collection instance stays bound.
        /// </summary>
        public ObservableCollection<UIAccountInfo> AccountsInfo { get; set; } = new ObservableCollection<UIAccountInfo>();

        private RelayCommand _addAccountCommand;
        public RelayCommand AddAccountCommand => _addAccountCommand ?? (_addAccountCommand = new RelayCommand(AddAccountCommandExecute, AddAccountCommandCanExecute));

        private bool AddAccountCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Opens the add-account modal, waits for its result, closes it, and reloads the account
        /// list only on a "success" result.
        /// </summary>
        private async void AddAccountCommandExecute()
        {
            // At most four accounts; at four the player sees the information alert instead of the
            // add screen.
            if (AccountsInfo != null && AccountsInfo.Count < 4)
            {
                try
                {
                    // A new add-account view model is created for each attempt, so an earlier
                    // result is never reused.
                    var vm = new VmPXPVipPreferedAddAccount();


                    // The modal is shown before waiting on vm.Execute, so its result arrives only
                    // after the player acts in it.
                    await _nav.PushModal(ViewKey.PXPVipPreferedAddAccount, vm);

                    string res = null;
                    try
                    {
                        // A cancelled add screen leaves res null, so the list is not reloaded.
                        res = await vm.Execute();
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    catch (Exception ex)
                    {
                        await _notify.HandleException(ex);
                    }
                    finally
                    {
                        // Runs whether the add screen succeeded, was cancelled or threw, so the
                        // modal is always closed.
                        _nav.PopModal();
                    }

                    // Only a "success" result, in any letter case, triggers a reload of the
                    // account list from the server.
                    if (!string.IsNullOrEmpty(res) && res.ToLower().Equals("success"))
                    {
                        AddBusy("Please wait...");
                        GetVIPPreferredInfoResponse responce = null;
                        // Passes null, so a failed request returns null and the current list is
                        // left untouched.
                        responce = await GettingVipPreferedInfo(responce);
                        if (responce != null)
                        {
                            // The list is rebuilt from the fresh response; unlike the constructor,
                            // entries without account or routing numbers are kept.
                            AccountsInfo.Clear();
                            // Later reloads and the limits in LoadBalance now refer to this newer
                            // response.
                            resp = responce;
                            foreach (var bankAccount in responce.BankAccounts)
                            {
                                UIAccountInfo AccountItem = new UIAccountInfo();
                                AccountItem.AvailableAmount = bankAccount.AvailableAmount;
                                AccountItem.CheckAccountNumber = bankAccount.CheckAccountNumber;
                                AccountItem.CheckBankName = bankAccount.CheckBankName;
                                AccountItem.CheckRoutingNumber = bankAccount.CheckRoutingNumber;
                                AccountItem.VIPPreferredAccountNumber = bankAccount.VIPPreferredAccountNumber;
                                // Uses the same masking as the constructor, leaving only the last
                                // two characters of the account number visible.
                                AccountItem.MaskedAccountNumber = string.IsNullOrEmpty(bankAccount.CheckAccountNumber) ? string.Empty : bankAccount.CheckAccountNumber.Mask(0, Math.Max(0, bankAccount.CheckAccountNumber.Length - 2));
                                AccountsInfo.Add(AccountItem);
                            }
                        }
                    }

                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    await _notify.HandleException(ex);
                }
            }
            else
            {
                string message = "Please note that you can only have a maximum of 4 bank accounts active with VIP Preferred Program.  To deactivate any of the bank account(s), please call Global Payments helpdesk at 1-800-555-1860";
                // Waits for the alert to be dismissed before the command returns.
                await _interact.DisplayAlert("Information", message, "OK");
            }
        }

        /// <summary>
        /// Removes the busy marker that the caller added; returns the argument unchanged, null
        /// here, when the call fails.
        /// </summary>
        private async Task<GetVIPPreferredInfoResponse> GettingVipPreferedInfo(GetVIPPreferredInfoResponse responce)
        {
            try
            {
                var mobileCashierSvc = _svcFactory.CreateMobileCashierService();
                // Only a successful call overwrites the argument. On an exception, the value
                // passed in is returned.
                responce = await mobileCashierSvc.GetVIPPreferredInfo();
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }

            return responce;
        }


        #endregion



        #region Withdraw Event

        /// <summary>
        /// Keeps validation and the withdraw command in step with the amount field.
        /// </summary>
        private void VIPPreferedWithdrawalAmount_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The property names are matched as literal strings, so they must equal the names
            // ValidatableObject raises.
            if (e.PropertyName == "Value")
            {
                // A new amount clears the last responsible-gaming exception so that rule judges
                // the new value afresh.
                _rgDepositAmountRule.Exception = null;
                VIPPreferedWithdrawalAmount.Validate();
                // Re-queries the command because the amount's emptiness and validity both feed
                // WithdrawCommandCanExecute.
                WithDrawCommand.RaiseCanExecuteChanged();
            }
            else if (e.PropertyName == "IsValid")
            {
                // Validity can also change without a new value, for example when a bound is
                // updated.
                WithDrawCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Created lazily; SelectedAccountIndex and the amount handler call RaiseCanExecuteChanged
        /// on it.
        /// </summary>
        public RelayCommand WithDrawCommand => _withdrawCommand ?? (_withdrawCommand = new RelayCommand(WithdrawCommandExecute, WithdrawCommandCanExecute));

        private bool WithdrawCommandCanExecute()
        {
            // Withdrawal needs an idle screen, a valid non-empty amount and a selected account.
            return (!IsBusy) && VIPPreferedWithdrawalAmount.IsValid && !string.IsNullOrEmpty(VIPPreferedWithdrawalAmount.Value) && SelectedAccountIndex >= 0;
        }

        /// <summary>
        /// Sends the withdrawal and then completes the task, shows an inline error, or cancels,
        /// depending on the outcome. stState carries the kind of failure out of the inner catch
        /// blocks.
        /// </summary>
        private async void WithdrawCommandExecute()
        {
            // Holds the caught exception so the switch below can handle it after the inner try
            // ends.
            Exception expt = default;
            // Any inline error from a previous attempt is hidden before the new request.
            ErroMessage = string.Empty;
            ErrorMessageVisibility = false;

            // Removed in the outer finally, which runs even on the early returns in the fault
            // switch.
            AddBusy("Please wait...");

            try
            {
                // 0 means no failure or a cancellation, 1 an API fault, 2 a timeout, and 3 any
                // other exception.
                int stState = 0;

                try
                {
                    var mobileCashierSvc = _svcFactory.CreateMobileCashierService();
                    // The command's CanExecute guarantees a non-negative index here.
                    var selectedAccount = AccountsInfo[SelectedAccountIndex];
                    // Copies the chosen account's fields and adds the configured timeout to the
                    // request.
                    var info = new MELNOVIK.ServiceModel.Cashier.VIPPreferredAccountInfo
                    {
                        AvailableAmount = selectedAccount.AvailableAmount,
                        CheckAccountNumber = selectedAccount.CheckAccountNumber,
                        CheckBankName = selectedAccount.CheckBankName,
                        CheckRoutingNumber = selectedAccount.CheckRoutingNumber,
                        VIPPreferredAccountNumber = selectedAccount.VIPPreferredAccountNumber,
                        RequestTimeout = PXPVipPreferredTimeSpan
                    };
                    // The amount already passed IsValidDecimalOrNullRule and is non-empty, so
                    // Parse should succeed.
                    var frm = new MELNOVIK.ServiceModel.Cashier.VIPPreferredWithdrawalForm { Amount = decimal.Parse(VIPPreferedWithdrawalAmount.Value), AccountInfo = info };
                    // The balance message below is sent before the status check, so the displayed
                    // balance updates whatever the status is.
                    var withDrawResponse = await mobileCashierSvc.VIPPreferredWithdraw(frm);
                    // The balance panel takes the new balance from the answer, as the Play+ transfers do.
                    if (withDrawResponse?.NewAccountBalance != null) Messaging.Send(this, MessageType.BalanceUpdated, withDrawResponse.NewAccountBalance);
                    // A null status is treated as approved, while a null response is treated as an
                    // error.
                    if (withDrawResponse != null)
                    {
                        if (withDrawResponse.WithdrawStatus != null)
                        {
                            if (withDrawResponse.WithdrawStatus == TransStatus.Approved)
                            {
                                // The server's friendly message is preferred, and the string
                                // resource is used only when it is empty.
                                _taskCompletionSource.SetResult(new GetPXPTptcResponse { Status = withDrawResponse.WithdrawStatus, ISOFriendlyMessage = !string.IsNullOrEmpty(withDrawResponse.FriendlyMessage) ? withDrawResponse.FriendlyMessage : _strings["PXPVIPPreferedWithdrawalSuccessMessage"].ToString() });
                            }
                            else if (withDrawResponse.WithdrawStatus == TransStatus.Error)
                            {
                                _taskCompletionSource.SetResult(new GetPXPTptcResponse { Status = withDrawResponse.WithdrawStatus, ISOFriendlyMessage = !string.IsNullOrEmpty(withDrawResponse.FriendlyMessage) ? withDrawResponse.FriendlyMessage : _strings["PXPVIPPreferedWithdrawalErrorMessage"].ToString() });
                            }
                            else
                            {
                                // Any status other than Approved and Error, such as a pending one,
                                // falls here and gets the pending message.
                                _taskCompletionSource.SetResult(new GetPXPTptcResponse { Status = withDrawResponse.WithdrawStatus, ISOFriendlyMessage = !string.IsNullOrEmpty(withDrawResponse.FriendlyMessage) ? withDrawResponse.FriendlyMessage : _strings["PXPVIPPreferedWithdrawalPendingMessage"].ToString() });
                            }
                        }
                        else
                        {
                            _taskCompletionSource.SetResult(new GetPXPTptcResponse { Status = TransStatus.Approved, ISOFriendlyMessage = _strings["PXPVIPPreferedWithdrawalSuccessMessage"].ToString() });
                        }
                    }
                    else
                    {
                        _taskCompletionSource.SetResult(new GetPXPTptcResponse { Status = TransStatus.Error, ISOFriendlyMessage = _strings["PXPVIPPreferedWithdrawalErrorMessage"].ToString() });
                    }

                }
                catch (MELNOVIK.ServiceModel.ApiFaultException2 ex)
                {
                    expt = ex;
                    // API faults are split by Reason in the switch below.
                    stState = 1;
                }
                catch (OperationCanceledException)
                {
                }
                catch (TimeoutException tex)
                {
                    expt = tex;
                    // A timeout is reported as possibly still processing, not as a failure, and
                    // the task is cancelled.
                    stState = 2;
                }
                catch (Exception ex)
                {
                    expt = ex;
                    stState = 3;
                }

                // 0 means either success or cancellation; in both cases the task is already set or
                // left untouched.
                switch (stState)
                {
                    case 1:
                        // Non-null here, since stState 1 is set only in the ApiFaultException2
                        // catch.
                        var ex = expt as MELNOVIK.ServiceModel.ApiFaultException2;
                        // Insufficient funds completes the task with an error result instead of
                        // showing an inline message.
                        if (ex.Reason == ApiFaultReason.InsufficientFunds)
                        {
                            _taskCompletionSource.SetResult(new GetPXPTptcResponse { Status = TransStatus.Error, ISOFriendlyMessage = "Your account has insufficient funds for this transaction." });
                        }
                        else if (ex.Reason == ApiFaultReason.NotAuthorized)
                        {
                            // Broadcasts the authorization failure so other parts of the app can
                            // react, then cancels this task.
                            Messaging.Send(this, MessageType.NotAuthorized);
                            await Task.WhenAll();
                            _taskCompletionSource.SetCanceled();
                            // Returning inside the try still runs the finally block, so the busy
                            // marker is removed.
                            return;
                        }
                        else if (ex.Reason == ApiFaultReason.InvalidPlayerSession)
                        {
                            Messaging.Send(this, MessageType.InvalidPlayerSession);
                            // The alert is awaited before cancelling, so the caller resumes only
                            // after it is dismissed.
                            await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
                            _taskCompletionSource.SetCanceled();
                            return;
                        }
                        else
                        {
                            // Leaves the task incomplete, so the player can correct the input and
                            // withdraw again on the same screen.
                            ErroMessage = ex.Message;
                            ErrorMessageVisibility = true;
                        }
                        break;
                    case 2:
                        string message = "Its taking longer than usual. Please check your Transaction History or call Global Payment at 1-800-555-1860 for assistance";
                        await _interact.DisplayAlert("Information", message, "Ok");
                        // The caller's awaited task ends cancelled after the alert closes.
                        _taskCompletionSource.SetCanceled();
                        break;
                    case 3:
                        // Reports the error first, then cancels the caller's task.
                        await _notify.HandleException(expt);
                        _taskCompletionSource.SetCanceled();
                        break;
                    default:
                        break;
                }
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }

        #endregion

        /// <summary>
        /// -1 means no account is selected, which keeps the withdraw command disabled.
        /// </summary>
        private int _selectedAccountIndex = -1;

        public int SelectedAccountIndex
        {
            get { return _selectedAccountIndex; }
            set
            {
                // Only a repeated negative index is ignored; setting the same non-negative index
                // still raises change notifications.
                if (_selectedAccountIndex < 0 && _selectedAccountIndex == value)
                    return;

                _selectedAccountIndex = value;
                RaisePropertyChanged(nameof(SelectedAccountIndex));
                // Selection is part of WithdrawCommandCanExecute, so each change re-queries the
                // command.
                WithDrawCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
