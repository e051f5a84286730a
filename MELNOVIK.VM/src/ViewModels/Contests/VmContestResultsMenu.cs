/*
 * Lists contests with their standings pools, grouped by contest, and opens a pool's standings when
 * one is selected. Refresh, exposed through IRefreshable and guarded by CanRefresh, fetches the
 * standings list. It builds one PoolGroup per contest keyed by contest id and attaches each pool
 * by its ContestId. It then publishes the groups and HasPools. Selecting a pool navigates to the
 * results page with the pool id, contest name and pool description, which
 * VmContestResults.LoadResults takes as arguments.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Contests;
using MELNOVIK.ServiceModel.Contests;
using MELNOVIK.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MELNOVIK.ViewModels.Contests
{
    public class VmContestResultsMenu : VmStgBase, IRefreshable
    {
        private readonly VmMain _main;
        private readonly IApiServiceFactory _svcFactory;
        private readonly NavigationService2 _nav;
        private readonly VmNotification _notify;

        public bool IsMenuIconEnabled { get; }
        public string menuImage { get; }

        public VmContestResultsMenu()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = IsMenuIconEnabled ? "ic_menu.png" : string.Empty;
        }

        private IList<PoolGroup> _poolGroups;

        public IList<PoolGroup> PoolGroups
        {
            get => _poolGroups;
            private set
            {
                _poolGroups = value;
                RaisePropertyChanged(nameof(PoolGroups));
            }
        }

        /// <summary>
        /// Starts true so an empty-state view is not shown before the first refresh; it changes
        /// only after a successful load.
        /// </summary>
        private bool _hasPools = true;

        public bool HasPools 
        { 
            get => _hasPools;
            private set
            {
                if (_hasPools == value)
                    return;

                _hasPools = value;
                RaisePropertyChanged(nameof(HasPools));
            }
        }

        private RelayCommand _menuCommand;

        public RelayCommand MenuCommand =>
            _menuCommand ?? (_menuCommand = new RelayCommand(
                () => MenuCommandExecute(),
                () => MenuCommandCanExecute()));

        private bool MenuCommandCanExecute()
            => !IsBusy;

        private void MenuCommandExecute()
            => _main.IsMenuVisible = true;

        private RelayCommand<Pool> _selectPoolCommand;

        /// <summary>
        /// The generic command receives the tapped Pool as its parameter.
        /// </summary>
        public RelayCommand<Pool> SelectPoolCommand =>
            _selectPoolCommand ?? (_selectPoolCommand = new RelayCommand<Pool>(
                (value) => SelectPoolCommandExecute(value),
                (value) => SelectPoolCommandCanExecute(value)));

        private bool SelectPoolCommandCanExecute(Pool value)
            => !IsBusy;

        private async void SelectPoolCommandExecute(Pool value)
        {
            AddBusy("Navigating");
            try
            {
                // Uses value without a null check, so the bound parameter must be a Pool.
                await _nav.NavigateContestResults(value.ContestPoolId, value.ContestName, value.PoolDesc);
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        public bool CanRefresh()
            => !IsBusy;

        /// <summary>
        /// Errors, including a failed request, go to _notify.HandleException, and PoolGroups and
        /// HasPools keep their previous values.
        /// </summary>
        public async Task Refresh()
        {
            AddBusy("Loading standings...");

            try
            {
                GetStandingsListResp resp =
                    await _svcFactory
                        .CreateMobileContestService()
                        .GetStandingsList();

                // ToDictionary throws on a duplicate contest id; that exception lands in the catch
                // below.
                var poolGroups =
                    resp
                    .Contests
                    .ToDictionary(
                        c => c.Id,
                        c => new PoolGroup(c)
                    );

                // Pools are grouped by ContestId and attached only where a matching contest
                // exists. For example, with contests 1 and 2 and pools whose ContestId values are
                // 1, 1 and 3, group 1 gets two pools, group 2 stays empty, and the pool for
                // contest 3 is dropped.
                foreach (KeyValuePair<int, List<ContestPool>> contestPools in resp.Pools.GroupBy(p => p.ContestId).ToDictionary(g => g.Key, g => g.ToList()))
                {
                    if (poolGroups.TryGetValue(contestPools.Key, out PoolGroup poolGroup))
                    {
                        poolGroup.AddRange(
                            contestPools.Value.Select(
                                p => new Pool(p, poolGroup)
                        ));
                    }
                }

                // Contests without pools are still included, so HasPools counts contest groups,
                // not pools.
                PoolGroups = new List<PoolGroup>(poolGroups.Values);
                HasPools = PoolGroups.Count > 0;
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Loading standings...");
            }
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            // Both commands are disabled while busy, so both are re-queried whenever the busy
            // state changes.
            MenuCommand.RaiseCanExecuteChanged();
            SelectPoolCommand.RaiseCanExecuteChanged();
        }
    }
}
