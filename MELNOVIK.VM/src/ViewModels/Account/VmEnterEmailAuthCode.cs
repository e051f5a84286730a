/*
 * Backs a modal where the user types the authorization code sent to an email address. Submit
 * checks the code through ValidationSummary and posts it with the full address to the player
 * service. It then announces EmailAddressVerified and completes Execute's task with true. If
 * another account has already verified the address, an alert is shown and the task ends with
 * false; other failures are reported and the modal stays open. Send-new-code requests a fresh code
 * and clears the field, while cancel or logout end the task as canceled. OnIsBusyChanged disables
 * every command while a request runs.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.MVVM;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using MELNOVIK.Models;
using MELNOVIK.AppServices;
using MELNOVIK.Model;

namespace MELNOVIK.ViewModels.Account
{
    public partial class VmEnterEmailAuthCode : VmStgBase
    {
        const string Tag = "VmAddEmail";

        private readonly EmailAddressModel _emailAddress;
        private readonly MELNOVIK.Platform.ILogger _logger;
        private readonly MELNOVIK.AppServices.IApiServiceFactory _svcFactory;
        private readonly InteractionService _interact;
        private readonly VmNotification _notify;
        private readonly StringService _strings;

        /// <summary>
        /// The result read through Execute: true after a successful verification, false when the
        /// address belongs to another account, and canceled on cancel or logout.
        /// </summary>
        private readonly TaskCompletionSource<bool> _modalCompletionSource = new TaskCompletionSource<bool>();

        private RelayCommand _submitCommand;
        private RelayCommand _cancelCommand;
        private RelayCommand _sendNewCodeCommand;

        public ValidatableObject<string> AuthCode { get; } = new ValidatableObject<string>(false);

        public VmEnterEmailAuthCode(EmailAddressModel emailAddress)
        {
            _emailAddress = emailAddress ?? throw new ArgumentNullException(nameof(emailAddress));

            _logger = SimpleIoc.Default.GetInstance<MELNOVIK.Platform.ILogger>();
            _svcFactory = SimpleIoc.Default.GetInstance<MELNOVIK.AppServices.IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();

            // The required-text rule is the only rule on the code, and the summary below lists its
            // message under the label "Authorization code".
            AuthCode.Validations.Add(new StringRequiredRule
            {
                ValidationMessage = "Authorization code is required."
            });

            ValidationSummary = new ValidationSummarySource();
            ValidationSummary.AddValidatable("Authorization code", AuthCode);

            Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Unsubscribes after base cleanup, so a later logout no longer reaches this instance.
            Messaging.Unsubscribe(this, MessageType.LoggedOut);
        }

        public string EmailAddress
        {
            // Only the obscured form is exposed for display; the request in SubmitCommandExecute
            // uses ActualEmailAddress.
            get { return _emailAddress.ObscuredEmailAddress; }
        }

        public ValidationSummarySource ValidationSummary { get; }

        public RelayCommand SubmitCommand
        {
            get
            {
                return _submitCommand
                    ?? (_submitCommand = new RelayCommand(
                    SubmitCommandExecute,
                    SubmitCommandCanExecute));
            }
        }

        private bool SubmitCommandCanExecute()
        {
            return !IsBusy;
        }

        private async void SubmitCommandExecute()
        {
            // Set before ValidateAll, so the field's validation is active from the first submit
            // onward.
            AuthCode.AutoValidate = true;

            // A failing rule stops here, before busy state is entered or any request is made.
            if (!ValidationSummary.ValidateAll()) return;

            // The same text is passed to RemoveBusy in the finally block, so busy state is
            // released whichever way the try ends.
            AddBusy("Verifying authorization code...");

            try
            {
                var svc = _svcFactory.CreateMobilePlayerService();

                var req = new VerifyEmailAddressArgs
                {
                    EmailAddress = _emailAddress.ActualEmailAddress,
                    AuthCode = AuthCode.Value
                };

                await svc.VerifyEmailAddress(req);

                // Sent before the task completes, so listeners hear of the verification before the
                // awaiting caller resumes.
                Messaging.Send(this, MessageType.EmailAddressVerified);

                _modalCompletionSource.SetResult(true);
            }
            catch (ApiFaultException2 e) when (e.Reason == ApiFaultReason.AccountAlreadyVerified)
            {
                // Reached only through the exception filter for AccountAlreadyVerified; other
                // fault reasons fall through to the general catch. In this case the modal closes
                // with false rather than staying open for another try.
                await _interact.DisplayAlert(
                    "Email In Use",
                    "This email address has already been verified by another account. Please contact customer service for assistance.",
                    "OK");

                _modalCompletionSource.SetResult(false);
            }
            catch (Exception e)
            {
                // Other errors are reported without completing the task, so the modal stays open
                // and the user can retry or cancel.
                await _notify.HandleException(e);
            }
            finally
            {
                RemoveBusy("Verifying authorization code...");
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand
                    ?? (_cancelCommand = new RelayCommand(
                    CancelCommandExecute,
                    CancelCommandCanExecute));
            }
        }

        private bool CancelCommandCanExecute()
        {
            return !IsBusy;
        }

        private void CancelCommandExecute()
        {
            _modalCompletionSource.TrySetCanceled();
        }

        public RelayCommand SendNewCodeCommand
        {
            get
            {
                return _sendNewCodeCommand
                    ?? (_sendNewCodeCommand = new RelayCommand(
                    SendNewCodeCommandExecute,
                    SendNewCodeCommandCanExecute));
            }
        }

        private bool SendNewCodeCommandCanExecute()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Asks the server to email a fresh authorization code to the same address; the modal stays
        /// open so the user can enter the new code.
        /// </summary>
        private async void SendNewCodeCommandExecute()
        {
            AddBusy("Sending a new authorization code...");

            try
            {
                var svc = _svcFactory.CreateMobilePlayerService();

                await svc.SendEmailVerification(_emailAddress.ActualEmailAddress);

                // The code typed so far belongs to the old request, so the field starts empty again.
                AuthCode.Initialize(null);
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
            finally
            {
                RemoveBusy("Sending a new authorization code...");
            }
        }

        internal Task<bool> Execute()
        {
            return _modalCompletionSource.Task;
        }

        /// <summary>
        /// The CanExecute of every command reads IsBusy, so all three are re-queried whenever busy
        /// state changes. This greys out submit, cancel and resend during a request.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            SubmitCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
            SendNewCodeCommand.RaiseCanExecuteChanged();
        }

        private void OnLoggedOut(object obj)
        {
            // Gives the same canceled outcome as CancelCommandExecute, so a logout ends an open
            // modal.
            _modalCompletionSource.TrySetCanceled();
        }
    }
}
