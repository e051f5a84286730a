/*
 * Collects the registration form, checks it on the device, then has the service validate the
 * values before the confirm page opens. The constructor attaches validation rules to each
 * ValidatableObject field, registers every field with ValidationSummary, and starts loading the US
 * state list. ContinueCommand turns on AutoValidate for every field and stops if ValidateAll
 * fails. Otherwise it builds a value dictionary and sends it to ValidateRegistration; the values
 * the service returns, not the local ones, go to VmConfirm. If the service reports that the email
 * is in use, the address is added to an in-memory rule and the email field is validated again.
 * Busy state controls ContinueCommand through OnIsBusyChanged.
 */
using MELNOVIK.AppServices;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.MVVM;
using MELNOVIK.Validation;
using System.Collections.Generic;
using System.ComponentModel;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;

namespace MELNOVIK.ViewModels.Registration.WorkflowA
{
    public class VmForm : VmStgBase
    {
        #region Fields

        private readonly IApiServiceFactory _svcFactory;
        private readonly VmNotification _notify;
        private readonly InteractionService _interact;
        private readonly NavigationService2 _nav;

        private RelayCommand _continueCommand;

        #endregion Fields

        #region Constructors

        public VmForm()
        {
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();

            // First name ------------------------------------------
            FirstName.Validations.Add(new StringRequiredRule
            {
                ValidationMessage = "First name is required."
            });

            // The length rules take a minimum and a maximum, with null for the side that is not
            // limited, as their messages show: (null, 20) here, (4, null) and (null, 50) for
            // Password, and (5, 5) for Zip.
            FirstName.Validations.Add(new IsValidLengthRule(null, 20)
            {
                ValidationMessage = "Maximum length is 20 characters."
            });

            // Middle name ------------------------------------------
            MiddleName.Validations.Add(new IsValidLengthRule(null, 20)
            {
                ValidationMessage = "Maximum length is 20 characters."
            });

            // Last name ------------------------------------------
            LastName.Validations.Add(new StringRequiredRule
            {
                ValidationMessage = "Last name is required."
            });

            LastName.Validations.Add(new IsValidLengthRule(null, 20)
            {
                ValidationMessage = "Maximum length is 20 characters."
            });

            // DOB ------------------------------------------
            Dob.Validations.Add(new DeconstructedDateRequiredRule
            {
                ValidationMessage = "Date of birth is required."
            });

            Dob.Validations.Add(new IsValidDeconstructedDateRule
            {
                ValidationMessage = "Not a valid date."
            });

            // Email address ------------------------------------------
            EmailAddress.Validations.Add(new StringRequiredRule
            {
                ValidationMessage = "Email address is required."
            });

            // Only the upper limit is set here. An empty value is rejected by the
            // StringRequiredRule above, which gives the lower end of the "1 to 255" message.
            EmailAddress.Validations.Add(new IsValidLengthRule(null, 255)
            {
                ValidationMessage = "Email address must be 1 to 255 characters."
            });

            // http://emailregex.com/
            EmailAddress.Validations.Add(new IsValidEmailAddressRule(@"^([a-zA-Z0-9_\-\.\+]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$")
            {
                ValidationMessage = "Value does not appear to be a valid email address."
            });

            // The field is already set here because field initializers run before the constructor
            // body. It starts with no invalid values and gains them in the PartyEmailInUse catch
            // of ContinueCommandExecute.
            EmailAddress.Validations.Add(_otherAccountEmailInUseRule);

            AddressLine1.Validations.Add(new StringRequiredRule
            {
                ValidationMessage = "Address is required."
            });

            AddressLine1.Validations.Add(new IsValidLengthRule(null, 50)
            {
                ValidationMessage = "Maximum length is 50 characters."
            });

            AddressLine2.Validations.Add(new IsValidLengthRule(null, 50)
            {
                ValidationMessage = "Maximum length is 50 characters."
            });

            City.Validations.Add(new StringRequiredRule
            {
                ValidationMessage = "City is required."
            });

            City.Validations.Add(new IsValidLengthRule(null, 20)
            {
                ValidationMessage = "Maximum length is 20 characters."
            });

            // State holds a StateProv chosen from StatePickList, so "required" means not null
            // rather than a non-empty string.
            State.Validations.Add(new ObjectNotNullRule<StateProv>()
            {
                ValidationMessage = "State is required."
            });

            Zip.Validations.Add(new StringRequiredRule
            {
                ValidationMessage = "Zip code is required."
            });

            // Zip must be present, digits only and exactly five characters. "12a45" fails this
            // rule, and "1234" passes it but fails the length rule below.
            Zip.Validations.Add(new DigitCharsOnlyRule()
            {
                ValidationMessage = "Zip code can contain numeric characters only."
            });

            Zip.Validations.Add(new IsValidLengthRule(5, 5)
            {
                ValidationMessage = "Must be five digits."
            });

            Password.Validations.Add(new StringRequiredRule
            {
                ValidationMessage = "Password is required."
            });

            // The two password bounds are separate rules, so each limit reports its own message.
            Password.Validations.Add(new IsValidLengthRule(4, null)
            {
                ValidationMessage = "Must be at least 4 characters."
            });

            Password.Validations.Add(new IsValidLengthRule(null, 50)
            {
                ValidationMessage = "Maximum length is 50 characters."
            });

            // Changing Password re-validates RetypePassword; see Password_PropertyChanged.
            Password.PropertyChanged += Password_PropertyChanged;

            // The rule is given the Password object rather than its value, so each validation
            // compares against the password as it is at that moment.
            RetypePassword.Validations.Add(new RepeatPasswordMatchRule(Password)
            {
                ValidationMessage = "Passwords don't match."
            });

            RetypePassword.PropertyChanged += RetypePassword_PropertyChanged;

            // The text labels are the names shown for each field's errors in the summary.
            ValidationSummary = new ValidationSummarySource();
            ValidationSummary.AddValidatable("First name", FirstName);
            ValidationSummary.AddValidatable("Middle name", MiddleName);
            ValidationSummary.AddValidatable("Last name", LastName);
            ValidationSummary.AddValidatable("DOB", Dob);
            ValidationSummary.AddValidatable("Email adddress", EmailAddress);
            ValidationSummary.AddValidatable("Address line 1", AddressLine1);
            ValidationSummary.AddValidatable("Address line 2", AddressLine2);
            ValidationSummary.AddValidatable("City", City);
            ValidationSummary.AddValidatable("State", State);
            ValidationSummary.AddValidatable("Zip code", Zip);
            ValidationSummary.AddValidatable("Password", Password);
            ValidationSummary.AddValidatable("Retype password", RetypePassword);

            // LoadStates is async void, so the constructor returns before the states arrive.
            // StatePickList stays null until the load completes and raises its change
            // notification.
            LoadStates();
        }

        #endregion Constructors

        #region Public Properties

        public ValidatableObject<string> FirstName { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> MiddleName { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> LastName { get; } = new ValidatableObject<string>();
        /// <summary>
        /// Dob is created as a ValidatableDeconstructedDate, while the property is typed as the
        /// base ValidatableObject.
        /// </summary>
        public ValidatableObject<DeconstructedDate> Dob { get; } = new ValidatableDeconstructedDate();
        public ValidatableObject<string> EmailAddress { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> AddressLine1 { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> AddressLine2 { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> City { get; } = new ValidatableObject<string>();
        public ValidatableObject<StateProv> State { get; } = new ValidatableObject<StateProv>();
        public ValidatableObject<string> Zip { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> Password { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> RetypePassword { get; } = new ValidatableObject<string>();
        public ValidationSummarySource ValidationSummary { get; }

        /// <summary>
        /// Assigned only by LoadStates; it is null before the load finishes and stays null if the
        /// load fails.
        /// </summary>
        public IEnumerable<StateProv> StatePickList { get; private set; }

        public RelayCommand ContinueCommand
        {
            get
            {
                return _continueCommand ?? (_continueCommand = new RelayCommand(
                    ContinueCommandExecute, ContinueCommandCanExecute));
            }
        }

        /// <summary>
        /// Starts with an empty list of known invalid values.
        /// </summary>
        private readonly IsUniqueRule _otherAccountEmailInUseRule = new IsUniqueRule(new string[] { }, true)
        {
            ValidationMessage = "This email address is already in use by another account."
        };

        /// <summary>
        /// Continue is disabled while the state list is loading and while a submit is in progress.
        /// </summary>
        private bool ContinueCommandCanExecute()
        {
            return !IsBusy;
        }

        private async void ContinueCommandExecute()
        {
            // Every field switches to AutoValidate on the first Continue press. From then on,
            // Password_PropertyChanged re-validates RetypePassword each time the password changes.
            FirstName.AutoValidate = true;
            MiddleName.AutoValidate = true;
            LastName.AutoValidate = true;
            Dob.AutoValidate = true;
            EmailAddress.AutoValidate = true;
            AddressLine1.AutoValidate = true;
            AddressLine2.AutoValidate = true;
            City.AutoValidate = true;
            State.AutoValidate = true;
            Zip.AutoValidate = true;
            Password.AutoValidate = true;
            RetypePassword.AutoValidate = true;

            // On failure nothing is sent and no busy entry is added, so the user can correct the
            // fields and press Continue again.
            if (!ValidationSummary.ValidateAll())
                return;

            AddBusy("Please wait...");

            try
            {
                var svc = _svcFactory.CreateMobilePlayerService();

                // Dob.Value.Date.Value relies on the date rules having passed in ValidateAll. Only
                // the email is trimmed, and State is sent as its SubDivCode rather than the
                // object.
                var fields = new Dictionary<string, object>
                        {
                            { "FirstName", FirstName.Value },
                            { "LastName", LastName.Value },
                            { "DateOfBirth", Dob.Value.Date.Value },
                            { "EmailAddress", EmailAddress.Value.Trim() },
                            { "Address1", AddressLine1.Value },
                            { "City", City.Value },
                            { "State", State.Value.SubDivCode },
                            { "Zip", Zip.Value },
                            { "Password", Password.Value }
                        };

                // Blank optional fields are left out entirely, which is why VmConfirm checks
                // ContainsKey for MiddleName and Address2.
                if (!string.IsNullOrWhiteSpace(MiddleName.Value))
                    fields.Add("MiddleName", MiddleName.Value);

                if (!string.IsNullOrWhiteSpace(AddressLine2.Value))
                    fields.Add("Address2", AddressLine2.Value);

                // The confirm page is built from resp.Values, so it shows and later registers the
                // values the service returned.
                var resp = await svc.ValidateRegistration(new ValidateRegistrationArgs { Values = fields });

                var vm = new VmConfirm(resp.Values);
                await _nav.Navigate(ViewKey.RegWorkflowAConfirm, vm);
            }
            catch (ApiFaultException2 ex)
            when (ex.Reason == ApiFaultReason.PartyEmailInUse)
            {
                _otherAccountEmailInUseRule.AddKnownInvalidValue(EmailAddress.Value.Trim().ToLower());
                EmailAddress.Validate();
                await _interact.DisplayAlert("Email In Use", $"The email address {EmailAddress.Value.Trim().ToLower()} is already in use by another account. Do you already have an account?", "OK");
                // The finally block still runs after this return, so the busy entry is removed.
                return;
            }
            catch (System.Exception ex)
            {
                await _notify.HandleException(ex);
                return;
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }

        #endregion Public Properties

        #region Public Methods

        public override void Cleanup()
        {
            base.Cleanup();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// ContinueCommand reads IsBusy, so it is re-checked on every busy change.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            ContinueCommand.RaiseCanExecuteChanged();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Adds a busy entry during the load, which keeps Continue disabled until the states
        /// arrive. Errors go to the notification handler instead of escaping the async void method.
        /// </summary>
        private async void LoadStates()
        {
            AddBusy("Please wait...");

            try
            {
                var svc = _svcFactory.CreateMobilePlayerService();
                // Loads the subdivisions for the country code "US"; the picker is bound to this
                // list.
                StatePickList = await svc.ListCountrySubdivs("US");

                // A notification is needed because StatePickList has a plain auto-property setter
                // that raises nothing by itself.
                RaisePropertyChanged(() => StatePickList);
            }
            catch (System.Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }

        private void Password_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!Password.AutoValidate)
                return;

            // Only changes to Value re-validate the retyped password; other property notifications
            // from Password are ignored.
            if (e.PropertyName == nameof(ValidatableObject<string>.Value))
            {
                RetypePassword.Validate();
            }
        }

        private void RetypePassword_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        #endregion Private Methods
    }
}
