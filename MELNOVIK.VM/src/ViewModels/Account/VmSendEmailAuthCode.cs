/*
 * A modal view model that asks the server to email an authorization code to one fixed address and
 * reports the outcome through a task. The caller awaits Execute. Ok sends the code through a
 * mobile player service and completes the task with true, while Cancel or a LoggedOut message
 * cancels it. Services are taken from SimpleIoc when the object is built, and the LoggedOut
 * subscription is released in Cleanup.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.Platform;
using MELNOVIK.AppServices;
using MELNOVIK.Services;
using MELNOVIK.Validation;
using MELNOVIK.MVVM;
using MELNOVIK.ServiceModel;

namespace MELNOVIK.ViewModels.Account
{
    public partial class VmSendEmailAuthCode : VmStgBase
    {
        private readonly ILogger _logger;
        private const string Tag = nameof(VmSendEmailAuthCode);
        private readonly IApiServiceFactory _svcFactory;
        private readonly InteractionService _interact;
        private readonly VmNotification _notify;
        private readonly StringService _strings;

        #region Constructor
        /// <summary>
        /// The address is fixed here for the modal's lifetime. The LoggedOut subscription made here
        /// stays in place until Cleanup runs.
        /// </summary>
        public VmSendEmailAuthCode(string emailAddress)
        {
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();

            EmailAddress = emailAddress;

            Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
        }

        public override void Cleanup()
        {
            base.Cleanup();

            Messaging.Unsubscribe(this, MessageType.LoggedOut);
        }

        /// <summary>
        /// CancelCommand and the logout handler both use TrySetCanceled so a cancel or logout
        /// after completion is harmless.
        /// </summary>
        private readonly TaskCompletionSource<bool> _modalCompletionSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// Every call returns the same task. A caller awaiting it gets true after a successful
        /// send, or a TaskCanceledException after cancel or logout.
        /// </summary>
        internal Task<bool> Execute()
        {
            return _modalCompletionSource.Task;
        }
        #endregion

        #region Observable Props
        public string EmailAddress { get; }
        #endregion

        #region Ok Command
        private RelayCommand _okCommand;
        public RelayCommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand(OkCommandExecute, OkCommandCanExecute));

        private bool OkCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Sends the authorization code to EmailAddress and completes the modal with true, so the
        /// caller goes on to the code entry; a failure is reported and the modal stays open.
        /// </summary>
        private async void OkCommandExecute()
        {
            // Busy is raised before the service call and removed in the finally block, so it
            // clears whether the send succeeds or throws.
            AddBusy("Sending authorization code...");

            try
            {
                var svc = _svcFactory.CreateMobilePlayerService();

                await svc.SendEmailVerification(EmailAddress);

                // Reached only when SendEmailVerification returns without throwing. On an
                // exception the task is left pending, so the user can press Ok again.
                _modalCompletionSource.SetResult(true);
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
            finally
            {
                RemoveBusy("Sending authorization code...");
            }
        }
        #endregion

        #region Cancel Command
        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(
    () => CancelCommandExecute(), () => _CancelCommandCanExecute()));

        private bool _CancelCommandCanExecute()
        {
            // Cancel is disabled while the send is in flight. A logout can still cancel the modal
            // during that time.
            return !IsBusy;
        }

        private void CancelCommandExecute()
        {
            _modalCompletionSource.TrySetCanceled();
        }

        #endregion

        #region Message Handlers
        private void OnLoggedOut(object obj)
        {
            // on log out, just cancel this modal, because it's session dependent
            _modalCompletionSource.TrySetCanceled();
        }

        #endregion
    }
}
