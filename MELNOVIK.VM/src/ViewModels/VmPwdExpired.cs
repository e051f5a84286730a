/*
 * Runs the dialog for an expired password. It changes the password from the old one given at
 * construction, then logs in with the new one. The caller awaits Execute, whose task completes
 * only when the dialog settles. It is canceled by the Cancel command or the log-out path, or it
 * ends with a result for a successful login or a required two-step or multi-factor step. Failures
 * that only show an alert leave the task pending, so the user can try again. Cancel is disabled
 * while a change is running.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.AppServices;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using PELNEREN.MVVM;
using MELNOVIK.Indigo.Models;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Account;

namespace MELNOVIK.ViewModels
{
    public class VmPwdExpired : PwdViewModelBase
    {
        /// <summary>
        /// Sent as the old password in the change request.
        /// </summary>
        private readonly string _oldPassword;
        private readonly VmNotification _notify;
        private readonly IApiServiceFactory _svcFactory;
        private readonly InteractionService _interact;
        private readonly StringService _strings;

        public VmPwdExpired(string oldPassword)
        {
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();

            _oldPassword = oldPassword;
        }

        /// <summary>
        /// One-shot completion shared by Cancel and the change flow. A TaskCompletionSource
        /// completes once, and a second SetResult or SetCanceled throws InvalidOperationException.
        /// </summary>
        protected readonly TaskCompletionSource<LoginDialogResult> _modalCompletionSource = new TaskCompletionSource<LoginDialogResult>();

        internal Task<LoginDialogResult> Execute()
        {
            // Return original task so we wait on user interaction
            return _modalCompletionSource.Task;
        }

        private RelayCommand _cancelCommand;

        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand
                    ?? (_cancelCommand = new RelayCommand(CancelCommandExecute, CancelCommandCanExecute));
            }
        }

        private bool CancelCommandCanExecute()
        {
            return !IsBusy;
        }

        private void CancelCommandExecute()
        {
            // Anyone awaiting Execute gets a TaskCanceledException.
            _modalCompletionSource.SetCanceled();
        }

        /// <summary>
        /// This is async void because it overrides the base command handler. Exceptions from the
        /// service calls are handled by the catch blocks below.
        /// </summary>
        protected override async void ChangePasswordCommandExecute()
        {
            // The same literal is passed to RemoveBusy in finally, so the busy state clears on
            // every exit, including the early return.
            AddBusy("Changing password...");
            try
            {
                var client = _svcFactory.CreateMobilePlayerService();
                await client.ChangePassword(new ChangePasswordArgs
                {
                    OldPassword = _oldPassword,
                    NewPassword = NewPassword.Value
                });

                // Logs in with the new password right after the change succeeds. A failure here
                // reaches the same handlers even though the password has already changed.
                var resp = await client.Login(new LoginArgs
                {
                    UserName = UserName,
                    Password = NewPassword.Value,
                    DeviceId = AppEvent.Instance.DeviceId,
                });

                // Logs out and cancels only when the KycOnlineCheck config value is off (false is
                // the default passed) and the response says KYC is not required. Every other case
                // completes with the LoggedIn result and the login response.
                if (!settings.ConfigStore.GetValue("MobileService.App.KycOnlineCheck", false) && resp.KycStatus == Model.Account.KycStatus.NotRequired)
                {
                    await _main.OnLogOutExecute(false, "logout"); 
                    _modalCompletionSource.SetCanceled();
                }
                else
                    _modalCompletionSource.SetResult(new LoginDialogResult { ModalResult = LoginDialogModalResult.LoggedIn, LoginResp = resp });

            }
            catch (ApiFaultException2 e) when (e.Reason == Model.ApiFaultReason.TwoStepVerificationRequired)
            {
                // Exception filters catch the two-step and multi-factor faults before the general
                // fault handler, and they complete the dialog with the next step instead of
                // showing an alert.
                _modalCompletionSource.SetResult(new LoginDialogResult
                {
                    ModalResult = LoginDialogModalResult.TwoFactorAuthentication
                });
            }
            catch (ApiFaultException2 e) when (e.Reason == Model.ApiFaultReason.MultiFactorAuthenticationRequired)
            {
                _modalCompletionSource.SetResult(new LoginDialogResult
                {
                    ModalResult = LoginDialogModalResult.MultiFactorAuthentication
                });
            }
            catch (ApiFaultException2 e)
            {
                var caption = "Password Change Failed";
                string message;
                // Known reasons show a specific message under "Password Change Failed", and the
                // dialog's task stays pending.
                switch (e.Reason)
                {
                    case Model.ApiFaultReason.InvalidUserName:
                        message = "Invalid account number or password";
                        break;
                    case Model.ApiFaultReason.NewPasswordAlreadyUsed:
                        message = "The password you entered has been used recently and cannot be used again. Please choose another password.";
                        break;
                    case Model.ApiFaultReason.NewPasswordTooShort:
                        message = "The new password is too short.";
                        break;
                    case Model.ApiFaultReason.TooManyFailedAttempts:
                        message = _strings["AccountLockedText"];
                        break;
                    case Model.ApiFaultReason.PlayerNotWagerEnabled:
                        message = "Your account is not enabled for account wagering.";
                        break;
                    case Model.ApiFaultReason.PlayerDisabled:
                        message = "Your account is disabled.";
                        break;
                    case Model.ApiFaultReason.NewPasswordSameAsOld:
                        message = "Your new password must be different from your old password.";
                        break;
                    default:
                        // Unlisted reasons go to the shared notification handler and return
                        // without the local alert; finally still runs.
                        await _notify.HandleException(e);
                        return;
                }
                await _interact.DisplayAlert(caption, message, "OK");
            }
            catch (Exception e)
            {
                // Exceptions that aren't API faults show their own message.
                await _interact.DisplayAlert("Password Change Failed", e.Message, "OK");
            }
            finally
            {
                RemoveBusy("Changing password...");
            }
        }

        /// <summary>
        /// Keeps Cancel's enabled state in step with IsBusy, which CancelCommandCanExecute reads.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }
    }
}
