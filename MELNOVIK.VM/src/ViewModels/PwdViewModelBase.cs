using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.MVVM;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels
{
    /// <summary>
    /// Shared part of the screens that choose a new password (VmChangePwd, VmPwdExpired): the new
    /// password and its repetition with their validation against the password rule held in
    /// SettingsService (set from AppAuthenticate, or stored by VmMain before the expired-password
    /// dialog), the password strength shown under the entry, and the change command. Subclasses
    /// write the change itself in ChangePasswordCommandExecute.
    /// </summary>
    public abstract class PwdViewModelBase : VmStgBase
    {
        protected readonly SettingsService settings;
        protected readonly VmMain _main;

        private RelayCommand _changePasswordCommand;
        private PasswordStrength _strength;

        protected PwdViewModelBase()
        {
            settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _main = SimpleIoc.Default.GetInstance<VmMain>();

            // A missing rule (no AppAuthenticate yet) leaves only the required check.
            var minLength = settings.PwdRule?.MinLength ?? 0;

            NewPassword = new ValidatableObject<string>();
            NewPassword.Validations.Add(new StringRequiredRule { ValidationMessage = "A new password is required." });
            if (minLength > 0)
            {
                NewPassword.Validations.Add(new IsValidLengthRule(minLength, null)
                {
                    ValidationMessage = $"The new password must be at least {minLength} characters long."
                });
            }

            RepeatNewPassword = new ValidatableObject<string>();
            RepeatNewPassword.Validations.Add(new StringRequiredRule { ValidationMessage = "Please retype the new password." });
            RepeatNewPassword.Validations.Add(new RepeatPasswordMatchRule(NewPassword) { ValidationMessage = "The passwords do not match." });

            NewPassword.PropertyChanged += NewPassword_PropertyChanged;
            RepeatNewPassword.PropertyChanged += RepeatNewPassword_PropertyChanged;
        }

        /// <summary>
        /// The user name the new password is for: the last used one, which VmMain stores before it
        /// opens the expired-password dialog.
        /// </summary>
        public string UserName => settings.LastUsedUserName;

        public ValidatableObject<string> NewPassword { get; }

        public ValidatableObject<string> RepeatNewPassword { get; }

        public PasswordStrength Strength
        {
            get { return _strength; }
            private set { Set(() => Strength, ref _strength, value); }
        }

        public RelayCommand ChangePasswordCommand
        {
            get
            {
                return _changePasswordCommand
                    ?? (_changePasswordCommand = new RelayCommand(ChangePasswordCommandExecute, ChangePasswordCommandCanExecute));
            }
        }

        /// <summary>
        /// Both entries must be filled in and pass their rules (which include the match), and no
        /// request may be running.
        /// </summary>
        protected virtual bool ChangePasswordCommandCanExecute()
        {
            return !IsBusy
                && !string.IsNullOrEmpty(NewPassword.Value)
                && !string.IsNullOrEmpty(RepeatNewPassword.Value)
                && NewPassword.Validations.All(v => v.Check(NewPassword.Value))
                && RepeatNewPassword.Validations.All(v => v.Check(RepeatNewPassword.Value));
        }

        protected abstract void ChangePasswordCommandExecute();

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            ChangePasswordCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Rates a password by its length against the rule and by the kinds of character it mixes
        /// (lower case, upper case, digits, others), plus one for a length of 12 or more.
        /// </summary>
        public static PasswordStrength RateStrength(string password, int minLength)
        {
            if (string.IsNullOrEmpty(password))
                return PasswordStrength.None;
            if (password.Length < minLength)
                return PasswordStrength.Weak;

            var score = 0;
            if (password.Any(char.IsLower)) score++;
            if (password.Any(char.IsUpper)) score++;
            if (password.Any(char.IsDigit)) score++;
            if (password.Any(c => !char.IsLetterOrDigit(c))) score++;
            if (password.Length >= 12) score++;

            switch (score)
            {
                case 0:
                case 1: return PasswordStrength.Weak;
                case 2: return PasswordStrength.Fair;
                case 3: return PasswordStrength.Good;
                case 4: return PasswordStrength.Strong;
                default: return PasswordStrength.VeryStrong;
            }
        }

        private void NewPassword_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ValidatableObject<string>.Value))
                return;

            Strength = RateStrength(NewPassword.Value, settings.PwdRule?.MinLength ?? 0);
            // The repetition is checked against the new value once something has been typed in it.
            if (!string.IsNullOrEmpty(RepeatNewPassword.Value))
                RepeatNewPassword.Validate();
            ChangePasswordCommand.RaiseCanExecuteChanged();
        }

        private void RepeatNewPassword_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidatableObject<string>.Value))
                ChangePasswordCommand.RaiseCanExecuteChanged();
        }
    }
}
