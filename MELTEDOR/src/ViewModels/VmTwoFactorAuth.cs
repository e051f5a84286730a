/*
 * Drives a two-factor verification dialog that collects a date of birth and four SSN characters,
 * checks them when their fields gain or lose focus, and sends them with the stored credentials as
 * a login request. The focus handlers set the error and placeholder flags that
 * SubmitCommandCanExecute reads. Changes to the two inputs, and the end of each focus handler,
 * re-query SubmitCommand so the bound button follows them. A successful submit copies account
 * details from the reply into MELNOVIK.Settings and completes a one-use TaskCompletionSource with
 * a LoginDialogResult, which Cancel can cancel instead. Callers await Execute to learn how the
 * dialog ended.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using MELTEDOR.Enums;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using MELNOVIK.AppServices;
using MELNOVIK.Ioc;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;

namespace MELTEDOR.ViewModels
{
    public class VmTwoFactorAuth : VmStgBase
    {
        #region Private Attributes

        private readonly NavigationService2 _nav;
        private readonly StringService _strings;
        private readonly InteractionService _interact;
        private readonly IApiServiceFactory _svcFactory;
        /// <summary>
        /// Completes at most once per instance, either through SetResult on a successful submit or
        /// SetCanceled from CancelCommand.
        /// </summary>
        private readonly TaskCompletionSource<LoginDialogResult> _modalCompletionSource = new TaskCompletionSource<LoginDialogResult>();
        private DateTime _dateOfBirth = DateTime.Today;
        private string _dateOfBirthErrorText;
        private string _dateOfBirthText;
        private bool _showHideSSNPlaceHolder;
        private bool _showHideSSNError;
        private bool _showHideDOBPlaceHolder;
        private bool _showHideDOBError;
        private string _last4DigitsOfSSN;
        private string _ssnErrorText;
        /// <summary>
        /// Read from application resources during construction, so Application.Current and this
        /// resource key must already exist when the view model is created.
        /// </summary>
        private Color _dateOfBirthTextColor = (Color)Application.Current.Resources["LoginEntryPlaceHolderHeaderColor"];
        private string _ssnPlaceholder;
        protected readonly VmNotification _notify;
        private int _ssnMaxLength;
        #endregion

        #region Public Attributes

        public ICommand DateOfBirthUnfocusedCommand { get; private set; }
        public ICommand SSNFocusedUnfocusedCommand { get; private set; }

        /// <summary>
        /// The raw picker value; it is checked only in DateOfBirthUnfocused, so a new value counts
        /// as valid or invalid only after the next unfocus.
        /// </summary>
        public DateTime DateOfBirth
        {
            get => _dateOfBirth;
            set
            {
                if (_dateOfBirth != value)
                {
                    _dateOfBirth = value;
                    RaisePropertyChanged(nameof(DateOfBirth));
                    // Reading SubmitCommand creates it on first use, so this call works even
                    // before any view has bound the command.
                    SubmitCommand.RaiseCanExecuteChanged();
                }
            }
        }
        public string DateOfBirthErrorText
        {
            get => _dateOfBirthErrorText;
            set
            {
                if (_dateOfBirthErrorText != value)
                {
                    _dateOfBirthErrorText = value;
                    RaisePropertyChanged(nameof(DateOfBirthErrorText));
                }
            }
        }
        public string DateOfBirthText
        {
            get => _dateOfBirthText;
            set
            {
                if (_dateOfBirthText != value)
                {
                    _dateOfBirthText = value;
                    RaisePropertyChanged(nameof(DateOfBirthText));
                }
            }
        }
        /// <summary>
        /// The four ShowHide flags have private setters and are set only by the focus handlers in
        /// this class.
        /// </summary>
        public bool ShowHideSSNPlaceHolder
        {
            get => _showHideSSNPlaceHolder;
            private set
            {
                if (_showHideSSNPlaceHolder == value)
                    return;

                _showHideSSNPlaceHolder = value;
                RaisePropertyChanged(nameof(ShowHideSSNPlaceHolder));
            }
        }
        public bool ShowHideSSNError
        {
            get => _showHideSSNError;
            private set
            {
                if (_showHideSSNError == value)
                    return;

                _showHideSSNError = value;
                RaisePropertyChanged(nameof(ShowHideSSNError));
            }
        }
        public bool ShowHideDOBPlaceHolder
        {
            get => _showHideDOBPlaceHolder;
            private set
            {
                if (_showHideDOBPlaceHolder == value)
                    return;

                _showHideDOBPlaceHolder = value;
                RaisePropertyChanged(nameof(ShowHideDOBPlaceHolder));
            }
        }
        public bool ShowHideDOBError
        {
            get => _showHideDOBError;
            private set
            {
                if (_showHideDOBError == value)
                    return;

                _showHideDOBError = value;
                RaisePropertyChanged(nameof(ShowHideDOBError));
            }
        }
        /// <summary>
        /// Any text of exactly four characters meets the length rule used by the handlers and
        /// SubmitCommandCanExecute.
        /// </summary>
        public string Last4DigitsOfSSN
        {
            get => _last4DigitsOfSSN;
            set
            {
                if (_last4DigitsOfSSN != value)
                {
                    _last4DigitsOfSSN = value;
                    RaisePropertyChanged(nameof(Last4DigitsOfSSN));
                    SubmitCommand.RaiseCanExecuteChanged();
                }
            }
        }
        public string SSNErrorText
        {
            get => _ssnErrorText;
            set
            {
                if (_ssnErrorText != value)
                {
                    _ssnErrorText = value;
                    RaisePropertyChanged(nameof(SSNErrorText));
                }
            }
        }
        public string SSNPlaceholder
        {
            get => _ssnPlaceholder;
            set
            {
                if (_ssnPlaceholder != value)
                {
                    _ssnPlaceholder = value;
                    RaisePropertyChanged(nameof(SSNPlaceholder));
                }
            }
        }
        public Color DateOfBirthTextColor
        {
            get => _dateOfBirthTextColor;
            set
            {
                if (_dateOfBirthTextColor != value)
                {
                    _dateOfBirthTextColor = value;
                    RaisePropertyChanged(nameof(DateOfBirthTextColor));
                }
            }
        }
        /// <summary>
        /// Set once from a string resource in the constructor; nothing here enforces it on
        /// Last4DigitsOfSSN.
        /// </summary>
        public int SSNMaxLength
        {
            get => _ssnMaxLength;
            set
            {
                if (_ssnMaxLength != value)
                {
                    _ssnMaxLength = value;
                    RaisePropertyChanged(nameof(SSNMaxLength));
                }
            }
        }
        #endregion
        #region Public Commands.

        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand
        {
            // Created on first access; it is disabled while IsBusy is true.
            get => _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandExecute, _CancelCommandCanExecute));
        }

        private RelayCommand _submitCommand;
        public RelayCommand SubmitCommand
        {
            get => _submitCommand ?? (_submitCommand = new RelayCommand(SubmitCommandExecute, SubmitCommandCanExecute));
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Resolves its services from SimpleIoc.Default, so all five types must be registered
        /// before this view model is constructed.
        /// </summary>
        public VmTwoFactorAuth()
            : base()
        {
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();

            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();

            DateOfBirthUnfocusedCommand = new Command(DateOfBirthUnfocused);
            SSNFocusedUnfocusedCommand = new Command(SSNFocusedUnfocused);
            SSNPlaceholder = _strings["SSNPlaceholder"].ToString();
            // DateOfBirthText starts as the placeholder string, and SubmitCommandCanExecute treats
            // that exact value as no date chosen yet.
            DateOfBirthText = _strings["DateOfBirthPlaceholder"].ToString();
            // Convert.ToInt32 throws a FormatException if the resource is not numeric text.
            SSNMaxLength = Convert.ToInt32(_strings["TwoFASSNMaxLength"]);
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Receives "Focus" or another non-empty string from the view; a null or empty parameter
        /// changes nothing, and a non-string parameter throws InvalidCastException at the cast.
        /// </summary>
        private void SSNFocusedUnfocused(object param)
        {
            string focusMethod = (string)param;

            if (string.IsNullOrEmpty(focusMethod))
                return;

            string ssnPlaceHolder = _strings["SSNPlaceholder"].ToString();

            // On focus the placeholder text is cleared; otherwise it comes back only when no SSN
            // text has been entered.
            SSNPlaceholder = focusMethod == "Focus" ? string.Empty : string.IsNullOrEmpty(Last4DigitsOfSSN) ? ssnPlaceHolder : string.Empty;
            // The flag is true while the field has focus or holds text. For example, unfocusing
            // with "12" leaves it true, while unfocusing an empty field sets it false.
            ChangeVisibilityOfSSNPlaceHolder(focusMethod == "Focus" || (!string.IsNullOrEmpty(Last4DigitsOfSSN) && Last4DigitsOfSSN.Length > 0));

            // The length check runs on focus as well as unfocus. Focusing an empty field therefore
            // shows the error at once, and "1234" clears it.
            if (!string.IsNullOrEmpty(Last4DigitsOfSSN) && Last4DigitsOfSSN.ToCharArray().Length == 4)
            {
                SSNErrorText = string.Empty;
                ShowHideSSNError = false;
            }
            else
            {
                SSNErrorText = _strings["TwoFASSNErrorText"];
                ShowHideSSNError = true;
            }

            SubmitCommand.RaiseCanExecuteChanged();
        }
        private void ChangeVisibilityOfSSNPlaceHolder(bool valueBool)
        {
            ShowHideSSNPlaceHolder = valueBool;
        }
        /// <summary>
        /// Only the "UnFocus" parameter validates; any other non-empty string just re-queries
        /// SubmitCommand.
        /// </summary>
        private void DateOfBirthUnfocused(object param)
        {
            string focusMethod = (string)param;

            if (string.IsNullOrEmpty(focusMethod))
                return;

            if (focusMethod == "UnFocus")
            {
                ShowHideDOBPlaceHolder = true;
                DateOfBirthTextColor = (Color)Application.Current.Resources["LoginEntryTextColor"];
                // The pattern uses the current culture's date separator, so a dash separator is
                // turned into a slash here.
                DateOfBirthText = DateOfBirth.Date.ToString("MM/dd/yyyy").Replace('-', '/');

                var presentDate = DateTime.Now;
                // Age is the difference in years, lowered by one when the check below holds. For
                // example, a birth year 30 years back with a later day-of-year than today's minus
                // one gives 29.
                int age = presentDate.Year - DateOfBirth.Year;
                if ((DateTime.Now.DayOfYear - 1) < DateOfBirth.DayOfYear)
                    age--;

                // The future-date error is checked before the minimum age, so a future date shows
                // only that message. TwoFADOBMinAge is read on each unfocus and must be numeric.
                if (DateOfBirth.Date > DateTime.Today)
                {
                    DateOfBirthErrorText = _strings["TwoFADOBCannotBeFutureDateErrorText"];
                    ShowHideDOBError = true;
                }
                else if (age < Convert.ToInt32(_strings["TwoFADOBMinAge"]))
                {
                    DateOfBirthErrorText = _strings["TwoFADOBMinAgeErrorText"];
                    ShowHideDOBError = true;
                }
                else
                {
                    DateOfBirthErrorText = string.Empty;
                    ShowHideDOBError = false;
                }
            }

            SubmitCommand.RaiseCanExecuteChanged();
        }
        private bool _CancelCommandCanExecute()
        {
            return !IsBusy;
        }

        private void CancelCommandExecute()
        {
            // SetCanceled throws InvalidOperationException if the task has already completed, for
            // example after a successful submit.
            _modalCompletionSource.SetCanceled();
        }
        /// <summary>
        /// Mirrors the focus handlers: a date must have been formatted into DateOfBirthText,
        /// neither error flag may be set, the SSN text must be exactly four characters, and no
        /// submit may be running.
        /// </summary>
        private bool SubmitCommandCanExecute()
        {
            return DateOfBirthText != _strings["DateOfBirthPlaceholder"].ToString() && !ShowHideDOBError && !string.IsNullOrEmpty(Last4DigitsOfSSN)
                && !ShowHideSSNError && !IsBusy && Last4DigitsOfSSN.ToCharArray().Length == 4;
        }
        /// <summary>
        /// Async void, so callers cannot await it. Only ApiFaultException2 is caught here, and
        /// other exceptions leave this method after the finally block runs.
        /// </summary>
        private async void SubmitCommandExecute()
        {
            try
            {
                IsBusy = true;
                // A non-empty message from ValidateDlgFieldsForTwoFA is shown, and the return
                // still passes through finally, which clears IsBusy.
                string message = ValidateDlgFieldsForTwoFA();
                if (!string.IsNullOrEmpty(message))
                {
                    _interact.Alert(message, MELNOVIK.Resources.Strings.MELNOVIK_OK);
                    return;
                }

                // ClientId is 3 when the platform name, lowercased with the current culture, is
                // "android", and 4 for any other value. PropertyID must be numeric text for
                // Convert.ToInt32.
                var req = new MELNOVIK.ServiceModel.Account.LoginReq
                {
                    EmailAddress = MELNOVIK.Settings.Username,
                    Password = MELNOVIK.Settings.Password,
                    IcanNumber = MELNOVIK.Settings.CurGamingAcctNum,
                    MeltedorId = CurMeltedorId,
                    ClientId = MeltedorConfig.Platform.ToLower(CultureInfo.CurrentCulture) == "android" ? 3 : 4,
                    PropertyID = Convert.ToInt32(MeltedorConfig.SelectedProperty.PropertyID),
                    TwoFAData = new MELNOVIK.ServiceModel.Account.TwoFAData
                    {
                        DateOfBirth = DateOfBirth.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        Last4DigitsOfSSN = Last4DigitsOfSSN,
                    },
                };

                // The date sent here uses the invariant culture, so it always has slashes whatever
                // the device culture.
                var result = await LoginAsync(req);

                Debug.WriteLine("DoLogin - Completed login - {0}", result.AcctStatus != AcctStatus.Locked ? "Success" : "Account Locked");

                MELNOVIK.Settings.UserFirstName = result.UserFirstName;
                MELNOVIK.Settings.PromoOptIn = result.PromoOptIn;
                MELNOVIK.Settings.IsPromoOptInAutoLogin = result.AutoApplyPromoOptIn;
                MELNOVIK.Settings.InLoungeMode = result.IsLoungeMode;
                MELNOVIK.Settings.ExternalUserId = result.ExternalUserId;

                _interact.Alert(_strings["TwoFAVerificationSuccessMessageText"].ToString(), MELNOVIK.Resources.Strings.MELNOVIK_OK);

                var dlgResult = new LoginDialogResult();
                dlgResult.ButtonSelected = LoginOption.Login;
                dlgResult.StatusCode = result.AcctStatus;
                // A locked account gets the localized suspended text in place of the server's
                // reason.
                dlgResult.StatusReason = result.AcctStatus == AcctStatus.Locked ? LocalizedText.Login_DialogTextSuspended : result.StatusReason;

                // Completes the dialog task. From here on, the finally block leaves IsBusy set, so
                // both commands stay disabled.
                _modalCompletionSource.SetResult(dlgResult);
            }
            catch (ApiFaultException2 afx)
            {
                // Failures while showing the fault reason are swallowed so that the finally block
                // still re-enables the commands.
                try
                {
                    _interact.Alert(afx.Detail.Reason, MELNOVIK.Resources.Strings.MELNOVIK_OK);
                }
                catch (Exception)
                {
                }

            }
            finally
            {
                // Only a submit that did not complete the task resets busy state. This covers
                // validation messages and API faults, after which the user may retry.
                if (!_modalCompletionSource.Task.IsCompleted)
                {
                    IsBusy = false;
                    SubmitCommand.RaiseCanExecuteChanged();
                    CancelCommand.RaiseCanExecuteChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the same task for every call; it ends with a LoginDialogResult or as cancelled.
        /// </summary>
        internal Task<LoginDialogResult> Execute() => _modalCompletionSource.Task;
    }
}
