/*
 * Backs a modal for adding an email address to the account. The input is checked as required, 1 to
 * 255 characters, matching an address pattern, not already on the account, and not among addresses
 * the server has reported as used by another account. The caller awaits Execute(); its task
 * completes with the service response on success, or is canceled by CancelCommand or a logout
 * message. Cleanup removes the logout subscription.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.MVVM;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MELNOVIK.ViewModels.Account
{
    public class VmAddEmail : VmStgBase
    {
        private const string Tag = nameof(VmAddEmail);

        private readonly ILogger _logger;
        private readonly IApiServiceFactory _svcFactory;
        private readonly InteractionService _interact;
        private readonly VmNotification _notify;
        private readonly StringService _strings;

        /// <summary>
        /// One completion source per instance, so the modal produces a single outcome. The cancel
        /// paths use TrySetCanceled, which has no effect once a result is set.
        /// </summary>
        private readonly TaskCompletionSource<AddEmailAddressResp> _modalCompletionSource = new TaskCompletionSource<AddEmailAddressResp>();

        public VmAddEmail(IEnumerable<string> existingEmailAddresses)
        {
            if (existingEmailAddresses == null)
            {
                throw new ArgumentNullException(nameof(existingEmailAddresses));
            }

            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();

            EmailAddress.Validations.Add(new StringRequiredRule { ValidationMessage = _strings["AddEmail.EmailAddressRequiredErrorMsg"] });
            EmailAddress.Validations.Add(new IsValidLengthRule(1, 255) { ValidationMessage = $"Email address must be 1 to 255 characters." });
            // Accepts a local part of letters, digits, underscore, hyphen and dot. The domain is
            // either dot-terminated labels or a bracketed dotted-number prefix. It must end in 2
            // to 4 letters or 1 to 3 digits, with an optional closing bracket.
            EmailAddress.Validations.Add(new IsValidEmailAddressRule(@"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$") { ValidationMessage = _strings["AddEmail.EmailAddressFormatErrorMsg"] });
            EmailAddress.Validations.Add(new IsUniqueRule(existingEmailAddresses, true) { ValidationMessage = "This email address already exists in your account." });
            // Field initializers run before the constructor body, so this rule already exists here
            // even though it is declared further down.
            EmailAddress.Validations.Add(_otherAccountEmailInUseRule);

            ValidationSummary = new ValidationSummarySource();
            // Only EmailAddress is registered, so ValidateAll checks just this one value.
            ValidationSummary.AddValidatable("Email address", EmailAddress);

            // A logout while the modal is open cancels the awaited task, so the caller does not
            // wait for a result that can no longer be used.
            Services.Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
        }

        public ValidatableObject<string> EmailAddress { get; } = new ValidatableObject<string>();

        public override void Cleanup()
        {
            base.Cleanup();

            Services.Messaging.Unsubscribe(this, MessageType.LoggedOut);
        }

        internal Task<AddEmailAddressResp> Execute()
        {
            return _modalCompletionSource.Task;
        }

        public ValidationSummarySource ValidationSummary { get; }

        private RelayCommand _okCommand;
        public RelayCommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand(OkCommandExecute, OkCommandCanExecute));

        private bool OkCommandCanExecute()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Starts with no values and grows from server replies. After an address is reported taken,
        /// resubmitting the same trimmed value fails locally without another service call.
        /// </summary>
        private readonly IsUniqueRule _otherAccountEmailInUseRule = new IsUniqueRule(new string[0], true) { ValidationMessage = "This email address is already in use by another account." };
        private async void OkCommandExecute()
        {
            EmailAddress.AutoValidate = true;
            if (!ValidationSummary.ValidateAll())
            {
                return;
            }

            AddBusy("Adding email address...");
            try
            {
                // The trimmed value is sent, and the same trimmed value is recorded below, so the
                // local rule and the server agree on the text checked.
                var resp = await _svcFactory.CreateMobilePlayerService().AddEmailAddress(EmailAddress.Value.Trim());
                _modalCompletionSource.SetResult(resp);
            }
            catch (ApiFaultException2 x) when (x.Reason == ApiFaultReason.EmailAddressAlreadyInUse)
            {
                // Re-validating after recording the value makes the in-use message appear on the
                // field. The task stays pending, so the user can correct the address and retry.
                _otherAccountEmailInUseRule.AddKnownInvalidValue(EmailAddress.Value.Trim());
                ValidationSummary.ValidateAll();
                await _interact.DisplayAlert("Email address in use", "This email address is already in use by an existing account.", "OK");
                return;
            }
            catch (Exception x)
            {
                // For other errors the completion source is left pending, so the modal stays open
                // for another attempt or a cancel.
                await _notify.HandleException(x);
            }
            finally
            {
                RemoveBusy("Adding email address...");
            }
        }

        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandExecute, _CancelCommandCanExecute));

        private bool _CancelCommandCanExecute()
        {
            return !IsBusy;
        }

        private void CancelCommandExecute()
        {
            // The awaiting caller observes cancellation rather than a response.
            _modalCompletionSource.TrySetCanceled();
        }

        private void OnLoggedOut(object obj)
        {
            _modalCompletionSource.TrySetCanceled();
        }
    }
}
