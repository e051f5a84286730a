/*
 * Runs a PayPal withdrawal page that acts like a modal dialog. The user enters an amount, which is
 * checked against a minimum, a maximum and a responsible-gaming limit rule before it is sent to
 * the cashier service. The constructor resolves services, registers the rules, starts loading
 * limits from config and the withdrawable balance, and then initializes the amount. Limit setters
 * push new thresholds into the registered rules and re-validate, while amount changes clear any
 * stored limit fault and re-query WithdrawalCommand. The caller gets the outcome through the task
 * returned by Execute, either as a result with a status and message or as a cancellation.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.Model.Cashier;
using MELNOVIK.MVVM;
using MELNOVIK.Validation;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPaypalWithdrawal : VmStgBase
    {
        protected readonly NavigationService2 _nav;
        protected readonly VmNotification _notify;
        protected readonly SettingsService _settings;
        protected readonly StringService _strings;
        protected readonly IApiServiceFactory _svcFactory;
        protected readonly InteractionService _interact;
        /// <summary>
        /// Holds the page's outcome. Execute hands out its Task, and the withdrawal flow completes
        /// it with SetResult, through AfterWithdrawal or for a non-RG API fault, or with
        /// SetCanceled for any other exception.
        /// </summary>
        private readonly TaskCompletionSource<GetPXPTptcResponse> _taskCompletionSource = new TaskCompletionSource<GetPXPTptcResponse>();

        private string _pageTitle;
        public string PageTitle
        {
            get => _pageTitle;
            set
            {
                _pageTitle = value;
                RaisePropertyChanged();
            }
        }

        private string _userEmail;
        public string UserEmail
        {
            get => _userEmail;
            set
            {
                _userEmail = value;
                RaisePropertyChanged();
            }
        }


        #region PlayerAccountBalance
        /// <summary>
        /// Only LoadBalance assigns this, from the WithdrawableBalance of a balance response.
        /// </summary>
        private decimal _playerAccountBalance;
        public decimal PlayerAccountBalance
        {
            get => _playerAccountBalance;
            private set
            {
                // Assigning the same value raises no change notification.
                if (_playerAccountBalance == value)
                    return;

                _playerAccountBalance = value;
                RaisePropertyChanged();
            }
        }
        #endregion


        #region MinWithdrawalAmount
        private decimal _minWithdrawalAmount;
        public decimal MinWithdrawalAmount
        {
            get => _minWithdrawalAmount;
            set
            {
                // An unchanged value returns early and skips the rule threshold, its message and
                // the re-validation below. With a config minimum of 0 on a fresh instance, nothing
                // after this check runs.
                if (_minWithdrawalAmount == value)
                    return;

                _minWithdrawalAmount = value;
                RaisePropertyChanged();

                // The rule object is the same instance registered in the constructor, so updating
                // its threshold and message changes the live check, and Validate re-checks the
                // amount already typed. The message reads CurrencyCode at this moment, which is
                // why the limit loader sets CurrencyCode first.
                _withdrawalamountMinimumRule.MinimumValue = value;
                _withdrawalamountMinimumRule.ValidationMessage = "Please enter an amount greater than the minimum withdrawal of " + CurrencyCode + " " + value.ToString(_settings.Currency.Format);
                PaypalWithdrawalAmount.Validate();
            }
        }
        #endregion


        #region MaxWithdrawalAmount
        private decimal _MaxWithdrawalAmount;
        public decimal MaxWithdrawalAmount
        {
            get => _MaxWithdrawalAmount;
            set
            {
                if (_MaxWithdrawalAmount == value)
                    return;

                _MaxWithdrawalAmount = value;
                RaisePropertyChanged();

                // Same pattern as the minimum: the registered rule takes the new cap and message,
                // and the current amount is re-checked. A cap of 12.50 yields a message with the
                // currency code and 12.50 in the configured currency format.
                _withdrawalamountMaximumRule.MaximumValue = value;
                _withdrawalamountMaximumRule.ValidationMessage = "The maximum withdrawal for this option is " + CurrencyCode + " " + value.ToString(_settings.Currency.Format);
                PaypalWithdrawalAmount.Validate();
            }
        }
        #endregion


        public ValidatableObject<string> PaypalWithdrawalAmount { get; } = new ValidatableObject<string>(autoValidate: true);

        /// <summary>
        /// These two rule instances are kept in fields so the limit setters can change them after
        /// registration.
        /// </summary>
        private readonly DecimalMinimumRule _withdrawalamountMinimumRule = new DecimalMinimumRule();
        private readonly DecimalMaximumRule _withdrawalamountMaximumRule = new DecimalMaximumRule();
        /// <summary>
        /// Set with the fault when the server rejects an amount for a responsible-gaming limit, and
        /// cleared whenever the amount changes, so the rejection only applies to the amount that
        /// caused it.
        /// </summary>
        protected readonly RGLimitExceptionValidation _rgDepositAmountRule = new RGLimitExceptionValidation();

        #region AmountClearCommand
        private RelayCommand _amountClearCommand;
        public RelayCommand AmountClearCommand
        {
            get { return _amountClearCommand ?? (_amountClearCommand = new RelayCommand(AmountClearCommandExecute, AmountClearCommandCanExecute)); }
        }

        private bool AmountClearCommandCanExecute()
        {
            return true;
        }

        private void AmountClearCommandExecute()
        {
            // Resets the amount to null, and the empty value keeps WithdrawalCommand disabled
            // until a new amount is entered.
            PaypalWithdrawalAmount.Initialize(default(string));
        }
        #endregion

        #region CurrencyCode

        private string _currencyCode;
        public string CurrencyCode
        {
            get => _currencyCode;
            set
            {
                _currencyCode = value;
                RaisePropertyChanged();
            }
        }

        #endregion




        /// <summary>
        /// Services come from the SimpleIoc container, so each must be registered before this view
        /// model is created.
        /// </summary>
        public VmPaypalWithdrawal(PaypalAccountInfo playerInfo)
        {
            this.playerInfo = playerInfo;
            UserEmail = playerInfo.EmailAddress;
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();


            // Rules are added in this order: the parse check, the sign check, the two limit rules,
            // then the responsible-gaming rule whose settings change at runtime.
            PaypalWithdrawalAmount.Validations.Add(new IsValidDecimalOrNullRule { ValidationMessage = "Invalid amount." });
            PaypalWithdrawalAmount.Validations.Add(new IsNotNegativeDecimalRule { ValidationMessage = "Amount cannot be negative." });
            PaypalWithdrawalAmount.Validations.Add(_withdrawalamountMinimumRule);
            PaypalWithdrawalAmount.Validations.Add(_withdrawalamountMaximumRule);
            PaypalWithdrawalAmount.Validations.Add(_rgDepositAmountRule);

            // Value and IsValid changes on the amount drive the RG fault reset and the command's
            // CanExecute re-query.
            this.PaypalWithdrawalAmount.PropertyChanged += CardDepositAmount_PropertyChanged;

            //load withdaraw limits
            SettingMinMaxWithdrawalLimits(playerInfo);

            // trigger validation of initial value, after all rules are registered
            PaypalWithdrawalAmount.Initialize(default(string));
        }

        /// <summary>
        /// The constructor does not wait for this, so the limits arrive after the first await, and
        /// their setters re-validate the amount at that point. On failure the exception goes to the
        /// notification handler, and the limits keep their prior values.
        /// </summary>
        protected virtual async void SettingMinMaxWithdrawalLimits(PaypalAccountInfo playerInfo)
        {
            try
            {
                var depositLimits = (await _svcFactory.CreateMobilePlayerService().GetBalance());
                var playerBalance = depositLimits.WithdrawableBalance;
                
                // CurrencyCode is assigned before the limits because both limit setters build
                // their messages from it.
                CurrencyCode = _settings.ConfigStore.GetValue("MobilePXPCard.CurrencyCode", "USD");
                MinWithdrawalAmount = (decimal)_settings.ConfigStore.GetValue("MobilePayPal.MinWithdraw", 0);
            var maxWithdrawal = (decimal)_settings.ConfigStore.GetValue("MobilePayPal.MaxWithdraw", 30); 
            // The cap is the smaller of the configured maximum and the withdrawable balance. With
            // config 30 and a balance of 12.50 the cap is 12.50, while a balance of 80 gives 30.
            var withdrawLimit = Math.Min(maxWithdrawal, playerBalance);
            MaxWithdrawalAmount = withdrawLimit;
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
              RemoveBusy("Loading");
            }
           
        }


        /// <summary>
        /// Use this method to run vm as a task. Similar to a modal dialog.
        /// </summary>
        internal Task<GetPXPTptcResponse> Execute()
        {
            // Callers await this like a modal dialog. It yields a result for the mapped outcomes
            // and throws TaskCanceledException when the flow cancels it after an unexpected error.
            return _taskCompletionSource.Task;
        }

        /// <summary>
        /// Reads the withdrawable balance into PlayerAccountBalance under the "Loading" busy entry.
        /// A null response leaves the balance unchanged.
        /// </summary>
        private async void LoadBalance()
        {
            AddBusy("Loading");

            try
            {
                var player = _svcFactory.CreateMobilePlayerService();
                var balResp = await player.GetBalance();
                if (balResp != null)
                {
                    PlayerAccountBalance = balResp.WithdrawableBalance;
                }
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Loading");
            }
        }
        private void CardDepositAmount_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A new amount clears any stored responsible-gaming fault before re-validating, so an
            // earlier rejection no longer blocks a different amount.
            if (e.PropertyName == "Value")
            {
                _rgDepositAmountRule.Exception = null;
                PaypalWithdrawalAmount.Validate();
                WithdrawalCommand.RaiseCanExecuteChanged();
            }
            else if (e.PropertyName == "IsValid")
            {
                // IsValid can change without Value changing, for example when the limit setters
                // re-validate, so the command is re-queried here too.
                WithdrawalCommand.RaiseCanExecuteChanged();
            }
        }

        #region WithdrawalCommand
        private RelayCommand _withdrawalCommand;
        public RelayCommand WithdrawalCommand
        {
            get { return _withdrawalCommand ?? (_withdrawalCommand = new RelayCommand(WithdrawalCommandExecute, WithdrawalCommandCanExecute)); }
        }

        private bool WithdrawalCommandCanExecute()
        {
            // Requires not busy, all rules passing and a non-empty value. The empty check keeps
            // the initial or cleared null amount from enabling the command even when it passes
            // validation.
            return !IsBusy && PaypalWithdrawalAmount.IsValid && !string.IsNullOrEmpty(PaypalWithdrawalAmount.Value);
        }

        private async void WithdrawalCommandExecute()
        {
            _settings.ConfigStore.GetValue("MobilePayPal.Withdrawal.PollInterval", 1000); //Poll interval in milliseconds
            _settings.ConfigStore.GetValue("MobilePayPal.Withdrawal.MaxPollCount", 5);//Max polls in total before giving up
            // The busy entry is removed in the finally block on every path.
            AddBusy("Please wait...");
            try
            {
                var paypal = _svcFactory.CreateMobileCashierService();
                // The amount string that the validation rules checked is parsed with the current
                // culture.
                var withdrawalResp = await paypal.PaypalWithdraw(new PaypalWithdrawalForm() { Amount = decimal.Parse(PaypalWithdrawalAmount.Value), AccountInfo = playerInfo });
                // The balance panel takes the new balance from the answer, as the Play+ transfers do.
                if (withdrawalResp?.NewAccountBalance != null) Messaging.Send(this, MessageType.BalanceUpdated, withdrawalResp.NewAccountBalance);

                // Clearing the amount before the result is mapped fires the Value handler, which
                // re-validates and disables the command.
                PaypalWithdrawalAmount.Initialize(default(string));

                // A null response becomes Fail with the generic service error. Otherwise Success,
                // Fail and any other status (shown as pending) each prefer the server's
                // FriendlyMessage and fall back to a localized string.
                if (withdrawalResp != null)
                {
                    if (withdrawalResp.WithdrawStatus != null)
                    {
                        if (withdrawalResp.WithdrawStatus == TptcTransStatus.Success)
                        {
                            AfterWithdrawal(new GetPXPTptcResponse()
                            {
                                Status = withdrawalResp.WithdrawStatus,
                                ISOFriendlyMessage = !string.IsNullOrEmpty(withdrawalResp.FriendlyMessage) ? withdrawalResp.FriendlyMessage : _strings["PXPPaypalWithdrawalSuccessMessage"].ToString()
                            });
                        }
                        else if (withdrawalResp.WithdrawStatus == TptcTransStatus.Fail)
                        {
                            AfterWithdrawal(new GetPXPTptcResponse()
                            {
                                Status = withdrawalResp.WithdrawStatus,
                                ISOFriendlyMessage = !string.IsNullOrEmpty(withdrawalResp.FriendlyMessage) ? withdrawalResp.FriendlyMessage : _strings["PXPPaypalServiceErrorMessage"].ToString()
                            });
                        }
                        else
                        {
                            AfterWithdrawal(new GetPXPTptcResponse()
                            {
                                Status = withdrawalResp.WithdrawStatus,
                                ISOFriendlyMessage = !string.IsNullOrEmpty(withdrawalResp.FriendlyMessage) ? withdrawalResp.FriendlyMessage : _strings["PXPPaypalWithdrawalPendingMessage"].ToString()
                            });
                        }
                    }
                    else
                    {
                        // A non-null response with no status counts as success and uses the
                        // standard success text.
                        AfterWithdrawal(new GetPXPTptcResponse()
                        {
                            Status = TptcTransStatus.Success,
                            ISOFriendlyMessage = _strings["PXPPaypalWithdrawalSuccessMessage"].ToString()
                        });
                    }
                }
                else
                {
                    AfterWithdrawal(new GetPXPTptcResponse()
                    {
                        Status = TptcTransStatus.Fail,
                        ISOFriendlyMessage = _strings["PXPPaypalServiceErrorMessage"].ToString()
                    });
                }
                
            }
            catch (OperationCanceledException)
            {
                // ignore
            }
            catch (ApiFaultException2 ex)
            {
                // A responsible-gaming limit rejection does not complete the task. The fault is
                // stored in the rule and shown on the amount field so the user can enter a
                // different amount.
                if (ex.Reason == ApiFaultReason.RgDepositLimitExceeded)
                {
                    string message = "Player Limit Exceeded";
                    // The lookup result replaces the default text through the out parameter.
                    _strings.TryGetValue("Fault.Message.RgDepositLimitExceeded", out message);

                    _rgDepositAmountRule.Exception = ex;
                    _rgDepositAmountRule.ValidationMessage = message;
                    PaypalWithdrawalAmount.Validate();
                    WithdrawalCommand.RaiseCanExecuteChanged();
                }
                else
                {
                    // Any other API fault shows an alert and then completes the task as Fail with
                    // the fault message.
                    await _interact.DisplayAlert(_strings["PXPPaypalServiceErrorTitle"].ToString(), ex.Message, "OK");

                    _taskCompletionSource.SetResult(new GetPXPTptcResponse()
                    {
                        Status = TptcTransStatus.Fail,
                        ISOFriendlyMessage = ex.Message
                    }); 
                }
            }
            catch (Exception)
            {
                // Unexpected exceptions show the generic error and cancel the task, so the
                // awaiting caller sees a cancellation rather than a result.
                await _interact.DisplayAlert(_strings["PXPPaypalServiceErrorTitle"].ToString(), _strings["PXPPaypalServiceErrorMessage"].ToString(), "OK");
                _taskCompletionSource.SetCanceled();
            }
            finally
            {
                RemoveBusy("Please wait...");

            }
        }

        /// <summary>
        /// Every mapped outcome passes through here, and the null check only guards the call to
        /// SetResult.
        /// </summary>
        private void AfterWithdrawal(GetPXPTptcResponse withdrawalResp)
        {
            if (withdrawalResp != null)
            {
                _taskCompletionSource.SetResult(withdrawalResp);
            }

        }
        #endregion

        protected readonly VmMain _main;

        protected string depositamount;

        private bool IsFirstDepositTrackEnable = false;

        /// <summary>
        /// Set in the constructor and sent as AccountInfo with the withdrawal form.
        /// </summary>
        private PaypalAccountInfo playerInfo;
    }
}
