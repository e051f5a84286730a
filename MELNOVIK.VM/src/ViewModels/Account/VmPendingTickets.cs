/*
 * Fetches the player's pending tickets and exposes them as VmPendingTicket items along with their
 * total cost. RefreshCommand runs the load and OpenDetailsCommand navigates to one ticket. Both
 * are disabled while the shared busy state is set, and OnIsBusyChanged re-queries them whenever it
 * changes. Loading converts times and sums costs on a worker thread, then publishes the results on
 * the calling context, and any failure is handed to the notification service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.Model.Account;
using MELNOVIK.Services;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Alien;
using MELNOVIK.Model.Racing;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPendingTickets : VmStgBase
    {
        private readonly NavigationService2 _nav;
        private readonly VmNotification _notify;
        private readonly IApiServiceFactory _svcFactory;

        private decimal _totalCost;

        public VmPendingTickets()
        {
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            PendingTickets = new SmartCollection<VmPendingTicket>();
        }

        public SmartCollection<VmPendingTicket> PendingTickets { get; }

        public decimal TotalCost
        {
            get => _totalCost;
            private set
            {
                // A change notification is raised only when the total actually differs.
                if (_totalCost != value)
                {
                    _totalCost = value;
                    RaisePropertyChanged();
                }
            }
        }

        #region RefreshCommand
        private RelayCommand _refreshCommand;

        public RelayCommand RefreshCommand
        {
            // Refresh runs LoadPendingTickets directly, with no parameter.
            get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(LoadPendingTickets, RefreshCommandCanExecute)); }
        }

        private bool RefreshCommandCanExecute()
        {
            return !IsBusy;
        }
        #endregion

        #region OpenDetailsCommand
        private RelayCommand<VmPendingTicket> _openDetailsCommand;
        public RelayCommand<VmPendingTicket> OpenDetailsCommand
        {
            get { return _openDetailsCommand ?? (_openDetailsCommand = new RelayCommand<VmPendingTicket>(OpenDetailsCommandExecute, OpenDetailsCommandCanExecute)); }
        }

        private bool OpenDetailsCommandCanExecute(VmPendingTicket ticket)
        {
            return !IsBusy;
        }

        private async void OpenDetailsCommandExecute(VmPendingTicket ticket)
        {
            // The busy entry disables both commands during navigation, so a second tap cannot
            // start another navigation.
            AddBusy("Navigating");
            try
            {
                await _nav.NavigatePendingTicketDetail(ticket);
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }
        #endregion

        /// <summary>
        /// async void means callers cannot await this, so errors are reported through the
        /// notification service instead of propagating.
        /// </summary>
        internal async void LoadPendingTickets()
        {
            AddBusy("Retrieving bets...");

            try
            {
                var player = _svcFactory.CreateMobilePlayerService();
                GetPendingTicketsResp response = await player.GetPendingTickets();
                List<VmPendingTicket> pendingTickets = null;
                decimal totalCost = 0.0m;
                // move everything to a separate thread so the UI is not blocked
                await Task.Run(() =>
                {
                    foreach (Ticket t in response.Tickets)
                    {
                        // Sold times are converted to local time in place on the model objects, so
                        // each item reads local time.
                        t.SoldDateTime = t.SoldDateTime.ToLocalTime();
                        // totalCost is only read after the await, so the sum is complete by then;
                        // tickets costing 5 and 12.50 give 17.50.
                        totalCost += t.SoldValue;
                    }
                    // The item list is built in reverse of the response order.
                    pendingTickets = new List<VmPendingTicket>(response.Tickets.Select(t => new VmPendingTicket(t)).Reverse());
                });

                // The total and the collection are set after the background work, on the calling
                // context, so their change notifications reach the bindings on the UI thread.
                TotalCost = totalCost;
                PendingTickets.Reset(pendingTickets);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Retrieving bets...");
            }
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            // Both commands depend on IsBusy, so they are re-queried on every busy change.
            RefreshCommand.RaiseCanExecuteChanged();
            OpenDetailsCommand.RaiseCanExecuteChanged();
        }
    }
}
