using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json.Linq;
using MELNOVIK.AppServices;
using MELNOVIK.Extensions;
using MELNOVIK.Indigo.Models;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels
{
    /// <summary>
    /// Modal login dialog (ViewKey.Login). The caller awaits Execute for the outcome: logged in,
    /// password expired, a second verification step, or the register choice.
    /// Cancel makes the awaited task throw TaskCanceledException. A refused login stays on the
    /// dialog with the reason in ErrorMessage.
    /// </summary>
    public class VmLogin : VmStgBase
    {
        private const string LoggingIn = "Logging in...";

        private readonly IApiServiceFactory _svcFactory;
        private readonly SettingsService _settings;
        private readonly VmNotification _notify;

        /// <summary>
        /// Single-use: the first of login, cancel or register completes it.
        /// </summary>
        private readonly TaskCompletionSource<LoginDialogResult> _modalCompletionSource = new TaskCompletionSource<LoginDialogResult>();

        private string _userName;
        private string _password;
        private string _errorMessage;
        private RelayCommand _loginCommand;
        private RelayCommand _cancelCommand;
        private RelayCommand _registerCommand;

        /// <summary>
        /// The user name field starts with the suggestion (VmMain passes the last used user name).
        /// </summary>
        public VmLogin(string defaultUserName)
        {
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();

            _userName = defaultUserName;
        }

        public Task<LoginDialogResult> Execute()
        {
            // Return original task so we wait on user interaction
            return _modalCompletionSource.Task;
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (Set(() => UserName, ref _userName, value))
                    ErrorMessage = null;
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (Set(() => Password, ref _password, value))
                    ErrorMessage = null;
            }
        }

        /// <summary>
        /// Why the last attempt was refused; null when there is nothing to show.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            private set
            {
                if (Set(() => ErrorMessage, ref _errorMessage, value))
                    RaisePropertyChanged(nameof(HasError));
            }
        }

        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        public RelayCommand LoginCommand
        {
            get { return _loginCommand ?? (_loginCommand = new RelayCommand(LoginCommandExecute, CommandCanExecute)); }
        }

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandExecute, CommandCanExecute)); }
        }

        public RelayCommand RegisterCommand
        {
            get { return _registerCommand ?? (_registerCommand = new RelayCommand(RegisterCommandExecute, CommandCanExecute)); }
        }

        /// <summary>
        /// Every choice is disabled while a login request runs, so the dialog cannot be completed
        /// in the middle of it.
        /// </summary>
        private bool CommandCanExecute()
        {
            return !IsBusy && !_modalCompletionSource.Task.IsCompleted;
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            LoginCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
            RegisterCommand.RaiseCanExecuteChanged();
        }

        private void CancelCommandExecute()
        {
            _modalCompletionSource.TrySetCanceled();
        }

        private void RegisterCommandExecute()
        {
            _modalCompletionSource.TrySetResult(new LoginDialogResult { ModalResult = LoginDialogModalResult.Register });
        }

        private async void LoginCommandExecute()
        {
            var userName = UserName?.Trim();
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(Password))
            {
                ErrorMessage = "Please enter your user name and password.";
                return;
            }

            ErrorMessage = null;
            AddBusy(LoggingIn);
            try
            {
                var resp = await _svcFactory.CreateMobilePlayerService().Login(new LoginArgs
                {
                    UserName = userName,
                    Password = Password,
                    DeviceId = AppEvent.Instance.DeviceId,
                });
                _modalCompletionSource.TrySetResult(new LoginDialogResult
                {
                    ModalResult = LoginDialogModalResult.LoggedIn,
                    LoginResp = resp
                });
            }
            catch (ApiFaultException2 e) when (e.Reason == ApiFaultReason.PasswordExpired)
            {
                _modalCompletionSource.TrySetResult(new LoginDialogResult
                {
                    ModalResult = LoginDialogModalResult.PwdExpired,
                    PwdExpiredArgs = new PwdExpiredEventArgs
                    {
                        UserName = FaultProperty(e, "UserName") as string ?? userName,
                        Password = Password,
                        PasswordRule = PasswordRuleOf(e) ?? _settings.PwdRule
                    }
                });
            }
            catch (ApiFaultException2 e) when (e.Reason == ApiFaultReason.TwoStepVerificationRequired)
            {
                _modalCompletionSource.TrySetResult(new LoginDialogResult
                {
                    ModalResult = LoginDialogModalResult.TwoFactorAuthentication
                });
            }
            catch (ApiFaultException2 e) when (e.Reason == ApiFaultReason.MultiFactorAuthenticationRequired)
            {
                // VmMain reads the user name of the second step from UserNameFor2FA when the dialog
                // returns.
                SimpleIoc.Default.GetInstance<VmMain>().UserNameFor2FA = userName;
                _modalCompletionSource.TrySetResult(new LoginDialogResult
                {
                    ModalResult = LoginDialogModalResult.MultiFactorAuthentication
                });
            }
            catch (ApiFaultException2 e) when (e.Reason == ApiFaultReason.NotAuthorized)
            {
                // The app session has lapsed: the dialog is closed and the shared handler starts
                // the re-initialization, which opens a new login dialog.
                _modalCompletionSource.TrySetCanceled();
                await _notify.HandleException("Login Failed", e);
            }
            catch (ApiFaultException2 e)
            {
                ErrorMessage = e.ErrorMessage();
            }
            catch (Exception e)
            {
                // Network and service errors are shown by the shared handler; the dialog stays.
                await _notify.HandleException("Login Failed", e);
            }
            finally
            {
                RemoveBusy(LoggingIn);
            }
        }

        private static object FaultProperty(ApiFaultException2 e, string key)
        {
            return e.Properties != null && e.Properties.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>
        /// The fault may carry the rule for the new password ("PwdRule"); otherwise the app-wide
        /// rule from AppAuthenticate applies.
        /// </summary>
        private static PlayerPasswordRule PasswordRuleOf(ApiFaultException2 e)
        {
            var value = FaultProperty(e, "PwdRule");
            if (value is PlayerPasswordRule rule)
                return rule;
            if (value is JObject jObject)
                return jObject.ToObject<PlayerPasswordRule>();
            return null;
        }
    }
}
