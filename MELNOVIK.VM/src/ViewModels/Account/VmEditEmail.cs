/*
 * Backs a modal for one saved email address. The caller awaits Execute, and its task ends in one
 * of three ways: Result.Delete after a confirmed delete, Result.Verify when verification is asked
 * for, or canceled on cancel or logout. The view model only reports the choice, and whoever awaits
 * the task acts on it. All three commands read IsBusy in their CanExecute.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Account;
using MELNOVIK.MVVM;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using MELNOVIK.Models;
using Newtonsoft.Json;
using MELNOVIK.AppServices;

namespace MELNOVIK.ViewModels.Account
{
    public class VmEditEmail : VmStgBase
    {
        const string Tag = nameof(VmEditEmail);

        private readonly MELNOVIK.Platform.ILogger _logger;
        private readonly MELNOVIK.AppServices.IApiServiceFactory _svcFactory;
        private readonly InteractionService _interact;
        private readonly VmNotification _notify;
        private readonly StringService _strings;

        /// <summary>
        /// The single completion point shared by the commands and the logout handler. Execute hands
        /// out its task, so whichever of them completes it decides the outcome the caller sees.
        /// </summary>
        private readonly TaskCompletionSource<Result> _modalCompletionSource = new TaskCompletionSource<Result>();

        private RelayCommand _deleteCommand;
        private RelayCommand _verifyCommand;
        private RelayCommand _cancelCommand;

        public VmEditEmail(EmailAddressModel emailAddress)
        {
            _logger = SimpleIoc.Default.GetInstance<MELNOVIK.Platform.ILogger>();
            _svcFactory = SimpleIoc.Default.GetInstance<MELNOVIK.AppServices.IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();

            // Null is rejected here because IsUnverified reads Status from this model without a
            // null check.
            EmailAddress = emailAddress ?? throw new ArgumentNullException(nameof(emailAddress));

            // A logout completes the modal as canceled, so a caller awaiting Execute is not left
            // waiting.
            Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }

        internal Task<Result> Execute()
        {
            return _modalCompletionSource.Task;
        }

        public EmailAddressModel EmailAddress { get; }

        /// <summary>
        /// True only for the Unverified status; any other status gives false.
        /// </summary>
        public bool IsUnverified
        {
            get { return EmailAddress.Status == PlayerEmailAddressStatus.Unverified; }
        }

        public RelayCommand DeleteCommand
        {
            get
            {
                return _deleteCommand
                    ?? (_deleteCommand = new RelayCommand(
                    DeleteCommandExecute,
                    _DeleteCommandCanExecute));
            }
        }

        private bool _DeleteCommandCanExecute()
        {
            return !IsBusy;
        }

        /// <summary>
        /// This is async void because RelayCommand takes an Action. The dialog is awaited, and
        /// Delete is reported only when the user picks the "Delete" button, so declining leaves the
        /// modal open with no result.
        /// </summary>
        private async void DeleteCommandExecute()
        {
            var confirmDelete = await _interact.Confirm("Confirm Delete", "Are you sure you want to delete this email address?", "Delete", "Cancel");
            if (!confirmDelete) return;

            _modalCompletionSource.SetResult(Result.Delete);
        }

        public RelayCommand VerifyCommand
        {
            get
            {
                return _verifyCommand
                    ?? (_verifyCommand = new RelayCommand(
                    VerifyCommandExecute,
                    _VerifyCommandCanExecute));
            }
        }

        private bool _VerifyCommandCanExecute()
        {
            return !IsBusy;
        }

        private void VerifyCommandExecute()
        {
            _modalCompletionSource.SetResult(Result.Verify);
        }

        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand
                    ?? (_cancelCommand = new RelayCommand(
                    CancelCommandExecute,
                    _CancelCommandCanExecute));
            }
        }

        private bool _CancelCommandCanExecute()
        {
            return !IsBusy;
        }

        /// <summary>
        /// A canceled task, not a result value, tells the caller that nothing was chosen.
        /// </summary>
        private void CancelCommandExecute()
        {
            _modalCompletionSource.TrySetCanceled();
        }

        private void OnLoggedOut(object obj)
        {
            _modalCompletionSource.TrySetCanceled();
        }

        /// <summary>
        /// Outcomes other than cancel. Cancel is carried by the task's canceled state, not by a
        /// member here.
        /// </summary>
        internal enum Result
        {
            Delete,
            Verify
        }
    }
}
