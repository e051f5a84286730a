/*
 * Shows one week of account transactions for a summary entry. The constructor pulls its services
 * from the SimpleIoc container and immediately starts LoadHistory. LoadHistory fetches the week
 * that begins at Summary.Start, converts each date to local time and fills Transactions in
 * reversed order. While loading or navigating the view model marks itself busy, and
 * OnIsBusyChanged re-evaluates both commands so the menu and details actions are disabled during
 * that time. OpenDetailsCommand passes the chosen item to the navigation service.
 */
using System;
using System.Linq;

using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;

using PELNEREN.MVVM;

using MELNOVIK.Model.Account;

using MELNOVIK.AppServices;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.ViewModels.Account
{
    public class VmAcctHistory : VmStgBase
    {
        readonly VmMain _main;
        readonly IApiServiceFactory _svcFactory;
        readonly NavigationService2 _nav;
        readonly VmNotification _notify;

        /// <summary>
        /// The services must be resolved before LoadHistory runs, because it uses _svcFactory and
        /// _notify. The load is started without being awaited, so the constructor returns while
        /// transactions are still arriving.
        /// </summary>
        public VmAcctHistory( AcctHistSummaryItem summary)
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();

            this.Summary = summary ?? throw new ArgumentNullException(nameof(summary));
            LoadHistory();
        }

        public AcctHistSummaryItem Summary { get; }

        public SmartCollection<VmAcctHistItem> Transactions { get; } = new SmartCollection<VmAcctHistItem>();

        #region MenuCommand

        private RelayCommand _menuCommand;
        public RelayCommand MenuCommand => _menuCommand ?? (
            _menuCommand = new RelayCommand( execute: MenuCommandExecute, canExecute: MenuCommandCanExecute));

        private bool MenuCommandCanExecute() => !IsBusy;

        private void MenuCommandExecute()
        {
            _main.IsMenuVisible = true;
        }

        #endregion MenuCommand

        #region OpenDetails command

        private RelayCommand<VmAcctHistItem> _openDetailsCommand;
        /// <summary>
        /// Executing this command takes the user to a detailed summary of this transaction
        /// with significantly more information. 
        /// </summary>
        public RelayCommand<VmAcctHistItem> OpenDetailsCommand => _openDetailsCommand ?? (
            _openDetailsCommand = new RelayCommand<VmAcctHistItem>( execute: OpenDetailsCommandExecute, canExecute: OpenDetailsCommandCanExecute));

        private bool OpenDetailsCommandCanExecute(VmAcctHistItem item)
        {
            // Only items that report a detailed view can be opened, and none can be opened while
            // any busy operation is in progress.
            return !IsBusy && item.HasDetailedView;
        }

        private async void OpenDetailsCommandExecute(VmAcctHistItem item)
        {
            // The same label is passed to RemoveBusy in the finally block, so a failed navigation
            // still clears it and re-enables the commands.
            this.AddBusy("Navigating");
            try
            {
                await _nav.NavigateAccountHistoryDetail( item);
            }
            finally
            {
                this.RemoveBusy("Navigating");
            }
        }

        #endregion OpenDetails command

        /// <summary>
        /// Without raising CanExecuteChanged here, bound controls would keep the enabled state they
        /// had before loading or navigation began.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            this.MenuCommand.RaiseCanExecuteChanged();
            this.OpenDetailsCommand.RaiseCanExecuteChanged();
        }

        private async void LoadHistory()
        {
            this.AddBusy("Loading transactions...");
            try
            {
                MobilePlayerService svc = _svcFactory.CreateMobilePlayerService();
                var getArgs = new GetAcctHistArgs();
                // The query window spans seven days from the summary's start, and both ends are
                // sent as UTC. For example, a start of Monday 00:00 local asks for Monday through
                // the following Monday 00:00.
                getArgs.Start = this.Summary.Start.ToUniversalTime();
                getArgs.End = this.Summary.Start.AddDays( 7).ToUniversalTime();

                GetAcctHistResp resp = await svc.GetAcctHist( getArgs);
                // Dates are converted to local time in place on the response items before those
                // items are wrapped for display.
                foreach (AcctHistItem item in resp.AcctHist)
                {
                    item.TransDate = item.TransDate.ToLocalTime();
                }
                // Reset replaces the whole collection with the items in the reverse of the
                // service's order, so a response of A, B, C is shown as C, B, A.
                this.Transactions.Reset( from item in Enumerable.Reverse( resp.AcctHist)
                                         select new VmAcctHistItem( item));
            }
            catch (Exception ex)
            {
                // Any failure, including one from the service call, is handed to the notification
                // view model rather than escaping this async void method, where no caller could
                // catch it.
                await _notify.HandleException( ex);
            }
            finally
            {
                this.RemoveBusy( "Loading transactions...");
            }
        }
    }
}
