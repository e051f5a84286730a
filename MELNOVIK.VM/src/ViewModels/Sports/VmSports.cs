/*
 * Drives the sports landing screen: it loads league groups from the mobile sports service and
 * exposes commands for the menu, bet slip, game props, refresh and league selection. Dependencies
 * come from SimpleIoc in the constructor, and the balance and bet slip are exposed for binding.
 * Refresh and navigation add named busy tags and remove them in finally blocks. OnIsBusyChanged
 * re-queries the refresh and league commands, whose CanExecute depends only on IsBusy, so they
 * disable while any tag is held.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;

using MELNOVIK.AppServices;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms.Internals;

using MobileSvc = MELNOVIK.ServiceModel.Sports;


namespace MELNOVIK.ViewModels.Sports
{
    public class VmSports : VmStgBase, IVmSportsHeader
    {
        private readonly VmMain _main;
        private readonly NavigationService2 _nav;
        private readonly IApiServiceFactory _svcFactory;
        private readonly InteractionService _interact;
        private readonly VmNotification _notify;
        private readonly VmBetSlip _betSlip;
        private readonly VmBalance _balance;

        /// <summary>
        /// Null until the first successful refresh; a failed refresh leaves the previous value.
        /// </summary>
        private DateTime? _lastRefreshed;
        private bool _isRefreshing;

        private RelayCommand _betSlipCommand;
        private RelayCommand<int> _gamePropsCommand;
        private RelayCommand _refreshCommand;
        private RelayCommand<League> _selectLeagueCommand;

        private ObservableCollection<SportsLeagueGroup> _leagueGroups = new ObservableCollection<SportsLeagueGroup>();
        private ObservableCollection<GameGroup> _leagueGames = new ObservableCollection<GameGroup>();


        public VmSports()
        {
            this._main = SimpleIoc.Default.GetInstance<VmMain>();
            this._nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            this._svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            this._interact = SimpleIoc.Default.GetInstance<InteractionService>();
            this._notify = SimpleIoc.Default.GetInstance<VmNotification>();
            this._betSlip = SimpleIoc.Default.GetInstance<VmBetSlip>();
            this._balance = SimpleIoc.Default.GetInstance<VmBalance>();
        }


        public VmBalance Balance { get { return _balance; } }
        public VmBetSlip BetSlip { get { return _betSlip; } }

        public ObservableCollection<SportsLeagueGroup> LeagueGroups
        {
            get { return _leagueGroups; }
            set { Set(() => LeagueGroups, ref _leagueGroups, value); }
        }
        public ObservableCollection<GameGroup> LeagueGames
        {
            get { return _leagueGames; }
            set { Set(() => LeagueGames, ref _leagueGames, value); }
        }
        public DateTime? LastRefreshed
        {
            get { return _lastRefreshed; }
            set { Set(() => LastRefreshed, ref _lastRefreshed, value); }
        }
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            // Raises the change only when the value differs; Refresh sets it true at the start and
            // false in its finally block, so a bound view sees the end of every load, failed or
            // not.
            private set
            {
                if (_isRefreshing != value)
                {
                    _isRefreshing = value;
                    RaisePropertyChanged();
                }
            }
        }



        public RelayCommand MenuCommand
        {
            // A new command is built on each get, unlike the cached commands below.
            get { return new RelayCommand(() => _main.IsMenuVisible = true); }
        }

        public RelayCommand BetSlipCommand
        {
            get { return _betSlipCommand ?? (_betSlipCommand = new RelayCommand(BetSlipCommandExecute)); }
        }
        private async void BetSlipCommandExecute()
        {
            // A player who is not KYC verified only sees the incomplete-registration notice and is
            // not navigated.
            if (!_balance.IsKycVerified)
            {
                await this._interact.NotifyAcctRegIncomplete();
                return;
            }

            // Removed in finally so the busy state clears even when navigation throws; while it is
            // held, Refresh and SelectLeague cannot execute.
            AddBusy("Navigating");
            try
            {
                await this._nav.NavigateSportsBetSlip();
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        public RelayCommand<int> GamePropsCommand
        {
            get { return _gamePropsCommand ?? (_gamePropsCommand = new RelayCommand<int>(GamePropsCommandExecute)); }
        }
        private void GamePropsCommandExecute(int gameId)
        {
            // The game id comes from the command parameter and is passed straight to navigation.
            this._nav.NavigateGamePropsAndPeriods(gameId);
        }

        public RelayCommand RefreshCommand
        {
            get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(RefreshCommandExecute, RefreshCommandCanExecute)); }
        }
        private bool RefreshCommandCanExecute()
        {
            // The first term is constant, so the result depends only on IsBusy.
            return true == true
                && !this.IsBusy;
        }
        private async void RefreshCommandExecute()
        {
            // Refresh handles service errors itself, so nothing is expected to escape this async
            // void method.
            await Refresh();
        }

        public RelayCommand<League> SelectLeagueCommand
        {
            get { return _selectLeagueCommand ?? (_selectLeagueCommand = new RelayCommand<League>(SelectLeagueCommandExecute, SelectLeagueCommandCanExecute)); }
        }
        private bool SelectLeagueCommandCanExecute(League league)
        {
            return true == true
                && !this.IsBusy;
        }
        private async void SelectLeagueCommandExecute(League league)
        {
            // A null parameter does nothing and takes no busy tag.
            if (league == null) return;

            AddBusy("Navigating");
            try
            {
                await this._nav.NavigateLeagueGames(league.LeagueId, league.Name);
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }


        internal async Task Refresh()
        {
            // The outer try/finally clears the busy tag and IsRefreshing on every path; the inner
            // catch handles service failures, in which case LeagueGroups and LastRefreshed keep
            // their old values.
            AddBusy("Refreshing...");
            this.IsRefreshing = true;
            try
            {
                MobileSvc::GetLeagueGroupsResp result;
                try
                {
                    result = await _svcFactory.CreateMobileSportsService().GetLeagueGroups();

                    var groups = new SmartCollection<SportsLeagueGroup>();
                    // Groups are added in ascending GroupOrder, and each starts collapsed.
                    result.LeagueGroups
                        .OrderBy(a => a.GroupOrder)
                        .ForEach(b => groups.Add(new SportsLeagueGroup(b, true) { IsExpanded = false }));

                    // A new collection is assigned rather than editing the bound one, so the
                    // setter raises a change for LeagueGroups.
                    LeagueGroups = new SmartCollection<SportsLeagueGroup>(groups);
                    // Stamped in local time and only after the groups were built.
                    LastRefreshed = DateTime.Now;
                }
                catch (Exception ex)
                {
                    // Awaited inside the try, so the busy tag stays set until the exception
                    // handling finishes.
                    await _notify.HandleException(ex);
                }
            }
            finally
            {
                RemoveBusy("Refreshing...");
                this.IsRefreshing = false;
            }
        }


        #region Handlers

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            // Both commands' CanExecute depends on IsBusy, so bound controls must re-query
            // whenever it changes.
            this.RefreshCommand.RaiseCanExecuteChanged();
            this.SelectLeagueCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
