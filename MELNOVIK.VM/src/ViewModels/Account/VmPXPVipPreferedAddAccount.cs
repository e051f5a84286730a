/*
 * Collects a bank account number, a confirmation of it and a routing number, validates them, and
 * registers them through the mobile cashier service. The constructor takes services from the
 * SimpleIoc container and reads a request timeout and four length limits; only then does
 * AddingRules build rules from those limits, so that order matters. Each field's PropertyChanged
 * handler revalidates when Value changes and refreshes SubmitCommand's CanExecute. A caller awaits
 * Execute, and submit, cancel or fault handling settles the shared TaskCompletionSource with
 * "Success", "Failure" or cancellation. IsValidIntOrNullRule accepts empty text or any text that
 * parses as a long.
 */
using MELNOVIK.AppServices;
using MELNOVIK.MVVM;
using MELNOVIK.Services;
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.ServiceModel;
using MELNOVIK.Model;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPXPVipPreferedAddAccount : VmStgBase
    {
        private readonly IApiServiceFactory _svcFactory;
        private readonly VmNotification _notify;
        private readonly MELNOVIK.Services.SettingsService _settings;
        private readonly InteractionService _interact;
        private readonly StringService _strings;
        private bool _errorMessageVisibililty;
        private string _errorMessage;
        private bool _routingNumerInfoVisiblity;
        private int _accountNumberMaxLength;
        private int _routingNumberMaxLength;
        private int _accountNumberMinLength;
        private int _routingNumberMinLength;
        /// <summary>
        /// Sent with each registration request as its timeout; it is set once in the constructor.
        /// </summary>
        private TimeSpan PXPVipPreferredTimeSpan;

        public bool ErrorMessageVisibility
        {
            get => _errorMessageVisibililty;
            set
            {
                if (_errorMessageVisibililty == value)
                {
                    return;
                }

                _errorMessageVisibililty = value;
                RaisePropertyChanged("ErrorMessageVisibility");
            }
        }

        /// <summary>
        /// Unlike the other properties, this setter raises PropertyChanged on every assignment,
        /// even when the value is unchanged.
        /// </summary>
        public string ErroMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                RaisePropertyChanged("ErroMessage");
            }
        }

        public bool RoutingNumberInfoVisibility
        {
            get => _routingNumerInfoVisiblity;
            set
            {
                if (_routingNumerInfoVisiblity == value)
                {
                    return;
                }

                _routingNumerInfoVisiblity = value;
                RaisePropertyChanged("RoutingNumberInfoVisibility");
            }
        }

        /// <summary>
        /// The four limits have private setters and are assigned only in the constructor, before
        /// AddingRules copies them into rule instances and messages; assigning them later would not
        /// change the rules already built.
        /// </summary>
        public int AccountNumberMaxLength
        {
            get => _accountNumberMaxLength;
            private set
            {
                if (_accountNumberMaxLength == value)
                {
                    return;
                }

                _accountNumberMaxLength = value;
                RaisePropertyChanged("AccountNumberMaxLength");
            }
        }

        public int RoutingNumberMaxLength
        {
            get => _routingNumberMaxLength;
            private set
            {
                if (_routingNumberMaxLength == value)
                {
                    return;
                }

                _routingNumberMaxLength = value;
                RaisePropertyChanged("RoutingNumberMaxLength");
            }
        }

        public int AccountNumberMinLength
        {
            get => _accountNumberMinLength;
            private set
            {
                if (_accountNumberMinLength == value)
                {
                    return;
                }

                _accountNumberMinLength = value;
                RaisePropertyChanged("AccountNumberMinLength");
            }
        }

        public int RoutingNumberMinLength
        {
            get => _routingNumberMinLength;
            private set
            {
                if (_routingNumberMinLength == value)
                {
                    return;
                }

                _routingNumberMinLength = value;
                RaisePropertyChanged("RoutingNumberMinLength");
            }
        }

        public VmPXPVipPreferedAddAccount() : base()
        {
            _svcFactory = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _settings = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MELNOVIK.Services.SettingsService>();
            _interact = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<InteractionService>();
            _notify = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<VmNotification>();
            _strings = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<StringService>();

            // The setting is read as text with "30" as its default; text that does not parse as an
            // int also falls back to 30 seconds, while "45" gives 45 seconds and "90" gives 1
            // minute 30 seconds.
            if (int.TryParse(_settings.ConfigStore.GetValue("MobileService.App.VIPPreferredTimeout", "30"), out int xpxTimeoutSeconds))
            {
                PXPVipPreferredTimeSpan = new TimeSpan(0, 0, xpxTimeoutSeconds);
            }
            else
            {
                PXPVipPreferredTimeSpan = new TimeSpan(0, 0, 30);
            }
            // Defaults allow account numbers of 4 to 18 characters and routing numbers of exactly
            // 9.
            AccountNumberMinLength = SettingValidationValues("MobilePXPVipPrefered.AccountNumberMinlength", 4);
            AccountNumberMaxLength = SettingValidationValues("MobilePXPVipPrefered.AccountNumberMaxlength", 18);
            RoutingNumberMinLength = SettingValidationValues("MobilePXPVipPrefered.RoutingNumberMinlength", 9);
            RoutingNumberMaxLength = SettingValidationValues("MobilePXPVipPrefered.RoutingNumberMaxlength", 9);

            // Rules are added before the handlers are subscribed.
            AddingRules();

            BankAccountNumber.PropertyChanged += BankAccountNumber_PropertyChanged;
            ConfirmBankAccountNumber.PropertyChanged += ConfirmBankAccountNumber_PropertyChanged;            
            RoutingNumber.PropertyChanged += RoutingNumber_PropertyChanged;
        }

        /// <summary>
        /// Returns the parsed setting only when the lookup succeeds, the text is non-empty and it
        /// parses as an Int32; for example "12" gives 12, while "abc" or a missing key gives
        /// defaultValue.
        /// </summary>
        private int SettingValidationValues(string key, int defaultValue)
        {
            var strVal = string.Empty;
            bool isDataExisting = _strings.TryGetValue(key, out strVal);            
            if (!string.IsNullOrEmpty(strVal) & isDataExisting )
            {
                var number = 0;
                if (Int32.TryParse(strVal, out number))
                {
                    return number;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// A Value change runs the field's rules and refreshes the submit button; an IsValid change
        /// only needs the refresh.
        /// </summary>
        private void RoutingNumber_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidatableObject<string>.Value))
            {
                RoutingNumber.Validate();
                SubmitCommand.RaiseCanExecuteChanged();
                return;
            }

            if (e.PropertyName == nameof(ValidatableObject<string>.IsValid))
            {
                SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        private void ConfirmBankAccountNumber_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidatableObject<string>.Value))
            {
                ConfirmBankAccountNumber.Validate();
                SubmitCommand.RaiseCanExecuteChanged();

                return;
            }

            if (e.PropertyName == nameof(ValidatableObject<string>.IsValid))
            {
                SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Also revalidates the confirmation field because its match rule depends on
        /// BankAccountNumber; without this, editing the first field after confirming would leave a
        /// stale match result on the confirmation.
        /// </summary>
        private void BankAccountNumber_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidatableObject<string>.Value))
            {
                BankAccountNumber.Validate();
                ConfirmBankAccountNumber.Validate();
                SubmitCommand.RaiseCanExecuteChanged();
                return;
            }

            if (e.PropertyName == nameof(ValidatableObject<string>.IsValid))
            {
                SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The three fields are created by property initializers, so they already exist when the
        /// constructor body adds rules and subscribes handlers.
        /// </summary>
        public ValidatableObject<string> BankAccountNumber { get; } = new ValidatableObject<string>(true);

        public ValidatableObject<string> ConfirmBankAccountNumber { get; } = new ValidatableObject<string>(true);

        public ValidatableObject<string> RoutingNumber { get; } = new ValidatableObject<string>(true);

        private void AddingRules()
        {
            // The format rule uses a long, so all 18 digits allowed by the default maximum fit,
            // and the non-negative rule runs beside it because a leading minus sign still parses.
            this.BankAccountNumber.Validations.Add(new IsValidIntOrNullRule()
            {
                ValidationMessage = "Invalid Account Number."
            });

            this.BankAccountNumber.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Number cannot be negative."
            });

            this.ConfirmBankAccountNumber.Validations.Add(new IsValidIntOrNullRule()
            {
                ValidationMessage = "Invalid Account Number."
            });

            this.ConfirmBankAccountNumber.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Number cannot be negative."
            });

            this.RoutingNumber.Validations.Add(new IsValidIntOrNullRule()
            {
                ValidationMessage = "Invalid Routing Number."
            });

            this.RoutingNumber.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Number cannot be negative."
            });

            this.BankAccountNumber.Validations.Add(new IsValidLengthRule(AccountNumberMinLength, AccountNumberMaxLength)
            {
                ValidationMessage =
                   String.Format("AccountNumber must be {0} to {1} characters.",
                           AccountNumberMinLength, AccountNumberMaxLength)
            });

            // The match rule is given the BankAccountNumber object itself, so each check can see
            // the first field's current value.
            this.ConfirmBankAccountNumber.Validations.Add(new RepeatPasswordMatchRule(BankAccountNumber)
            {
                ValidationMessage = "Account Numbers don't match."
            });

            // The message names only the maximum, which reads correctly under the defaults where
            // minimum and maximum are both 9.
            this.RoutingNumber.Validations.Add(new IsValidLengthRule(RoutingNumberMinLength, RoutingNumberMaxLength)
            {
                ValidationMessage =
                        String.Format("RoutingNumber must be {0} characters.",
                                RoutingNumberMaxLength)
            });
        }

        /// <summary>
        /// One completion source serves the whole lifetime of this view model; after the first
        /// result or cancellation, later TrySet calls return false and change nothing, so the first
        /// outcome wins.
        /// </summary>
        private readonly TaskCompletionSource<string> _taskCompletionSource = new TaskCompletionSource<string>();

        /// <summary>
        /// Callers await this task for "Success" or "Failure"; if it is cancelled, awaiting it
        /// throws TaskCanceledException.
        /// </summary>
        internal Task<string> Execute()
        {
            return _taskCompletionSource.Task;
        }

        private RelayCommand _submitCommand;
        public RelayCommand SubmitCommand
        {
            get
            {
                // Created lazily and cached, so the handlers' RaiseCanExecuteChanged calls always
                // reach the same instance the view is bound to.
                return _submitCommand
               ?? (_submitCommand = new RelayCommand(
                   () => SubmitCommandExecute(),
                   () => SubmitCommandCanExecute()));
            }
        }

        /// <summary>
        /// The non-empty checks are needed because IsValidIntOrNullRule accepts empty text, which
        /// would otherwise let blank fields count as valid.
        /// </summary>
        private bool SubmitCommandCanExecute()
        {
            return
                !IsBusy &&
                BankAccountNumber.IsValid &&
                !string.IsNullOrEmpty(BankAccountNumber.Value) &&
                ConfirmBankAccountNumber.IsValid &&
                !string.IsNullOrEmpty(ConfirmBankAccountNumber.Value) &&
                RoutingNumber.IsValid &&
                !string.IsNullOrEmpty(RoutingNumber.Value);
        }

        /// <summary>
        /// As an async void command handler it catches every exception itself, and the finally
        /// block clears the busy state on every path.
        /// </summary>
        private async void SubmitCommandExecute()
        {
            ErroMessage = string.Empty;
            ErrorMessageVisibility = false;
            AddBusy("Please wait...");

            try
            {
                var svc = _svcFactory.CreateMobileCashierService();

                var xpxVipPreferedNew = new VIPPreferredAccountInfo();

                xpxVipPreferedNew.CheckAccountNumber = BankAccountNumber.Value;
                xpxVipPreferedNew.CheckRoutingNumber = RoutingNumber.Value;
                xpxVipPreferedNew.RequestTimeout = PXPVipPreferredTimeSpan;

                // Only the account and routing numbers and the timeout are sent, not the
                // confirmation. An OperationCanceledException is swallowed and leaves the task
                // unset, so the form stays open.
                await svc.RegisterVIPPreferredBankAccount(xpxVipPreferedNew);

                await _interact.DisplayAlert("Success", "Account Added Successfully", "OK");
                _taskCompletionSource.TrySetResult("Success");
            }
            catch (OperationCanceledException)
            { }
            catch (TimeoutException)
            {
                // A timeout is reported to the caller as "Success" after an alert that asks the
                // user to check their transaction history.
                await _interact.DisplayAlert("Information", "Its taking longer than usual. Please check your Transaction History or call Global Payment at 1-800-500-1973 for assistance", "Ok");
                _taskCompletionSource.TrySetResult("Success");
                return;
            }
            catch (ApiFaultException2 ex)
            {
                // Authorization and session faults broadcast a message and cancel the caller's
                // task; any other API fault shows its message inline and leaves the task pending
                // so the user can edit and submit again.
                if (ex.Reason == ApiFaultReason.NotAuthorized)
                {
                    Messaging.Send(this, MessageType.NotAuthorized);
                    await Task.WhenAll();
                    _taskCompletionSource.TrySetCanceled();
                    return;
                }

                if (ex.Reason == ApiFaultReason.InvalidPlayerSession)
                {
                    Messaging.Send(this, MessageType.InvalidPlayerSession);
                    await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
                    _taskCompletionSource.TrySetCanceled();
                    return;
                }

                ErroMessage = ex.Message;
                ErrorMessageVisibility = true;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions go to the shared notification handler, and the caller
                // receives "Failure".
                await _notify.HandleException(ex);
                _taskCompletionSource.TrySetResult("Failure");
            }
            finally
            {
                // The text passed here matches the one given to AddBusy.
                RemoveBusy("Please wait...");
            }
        }

        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand 
                  ?? (_cancelCommand = new RelayCommand(
                     () => CancelCommandExecute(),
                     () => CancelCommandCanExecute()));
            }
        }

        private bool CancelCommandCanExecute()
        {
            return true;
        }

        private void CancelCommandExecute()
        {
            // Has no effect if a submit outcome has already been set.
            _taskCompletionSource.TrySetCanceled();
        }

        private RelayCommand _routingNumberInfoCommand;
        public RelayCommand RoutingNumberInfoCommand
        {
            get
            {
                return _routingNumberInfoCommand 
                    ?? (_routingNumberInfoCommand= new RelayCommand(
                        () => RoutingNumInfoCommandExecute(),
                        () => RoutingNumInfoCommandCanExecute()));
            }
        }

        private bool RoutingNumInfoCommandCanExecute()
        {
            return true;
        }

        private void RoutingNumInfoCommandExecute()
        {
            // Each press shows or hides the routing number help.
            RoutingNumberInfoVisibility = !RoutingNumberInfoVisibility;
        }
    }

    /// <summary>
    /// Passes null or empty text so that required fields are enforced separately by
    /// SubmitCommandCanExecute; any other text must parse as a 64-bit integer.
    /// </summary>
    public class IsValidIntOrNullRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // With the default integer parsing, leading and trailing whitespace and a sign are
            // allowed, so " 123 " and "-5" pass, while "12a" or a value beyond the long range
            // fails.
            return long.TryParse(value, out _);
        }
    }
}
