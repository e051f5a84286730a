/*
 * Loads and shows the standings for one contest pool. The caller invokes LoadResults with a pool
 * id and display names. The names appear at once, and the pool details from the service response
 * then replace them. The response's places are flattened into one list of PoolResultsItem rows,
 * with an extra summary row where a place has more entries than were returned. While loading, the
 * busy state disables MenuCommand.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Contests;
using MELNOVIK.ServiceModel.Contests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MELNOVIK.ViewModels.Contests
{
    public class VmContestResults : VmStgBase
    {
        private readonly VmMain _main;
        private readonly IApiServiceFactory _svcFactory;
        private readonly VmNotification _notify;

        public bool IsMenuIconEnabled { get; }
        public string menuImage { get; }

        public VmContestResults()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = IsMenuIconEnabled ? "ic_menu.png" : string.Empty;
        }

        private string _contestName;

        public string ContestName
        {
            get => _contestName;
            private set
            {
                // Skips unchanged values so no PropertyChanged is raised for a repeated name.
                if (_contestName == value)
                    return;

                _contestName = value;
                RaisePropertyChanged(nameof(ContestName));
            }
        }


        private string _poolName;

        public string PoolName
        {
            get => _poolName;
            private set
            {
                if (_poolName == value)
                    return;

                _poolName = value;
                RaisePropertyChanged(nameof(PoolName));
            }
        }

        private ContestPoolStatus _poolStatus;

        public ContestPoolStatus PoolStatus
        {
            get => _poolStatus;
            private set
            {
                if (_poolStatus == value)
                    return;

                _poolStatus = value;
                RaisePropertyChanged(nameof(PoolStatus));
            }
        }

        private IEnumerable<PoolResultsItem> _entries;

        public IEnumerable<PoolResultsItem> Entries
        {
            get => _entries;
            // No equality check, so every assignment notifies; LoadResults always assigns a new
            // list.
            private set
            {
                _entries = value;
                RaisePropertyChanged(nameof(Entries));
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

        /// <summary>
        /// Sets the caller's names first, fetches standings for contestPoolId and builds the rows.
        /// Any failure goes to _notify.HandleException, and Entries keeps its previous value
        /// because it is only assigned after the list is complete.
        /// </summary>
        internal async Task LoadResults(int contestPoolId, string contestName, string poolName)
        {
            ContestName = contestName;
            PoolName = poolName;

            AddBusy("Loading standings...");
            try
            {
                GetStandingsResp resp =
                    await _svcFactory
                        .CreateMobileContestService()
                        .GetStandings(new GetStandingsArgs
                        {
                            ContestPoolId = contestPoolId
                        });

                // The service's PoolDesc overwrites the name the caller passed in, so that name
                // only shows while the request is in flight.
                PoolName = resp.Pool.PoolDesc;
                PoolStatus = resp.Pool.PoolStatus;

                var entries = new List<PoolResultsItem>();

                // The list is built on a worker thread and assigned to Entries only after Task.Run
                // completes, so bindings never see a partly filled list.
                await Task.Run(() =>
                {
                    foreach (PoolResultsPlace p in resp.Places)
                    {
                        entries.AddRange(
                            p.Entries.Select(
                                entry => new PoolResultsItem(
                                    entry,
                                    _main.IdPlayer != 0 && entry.IdPlayer == _main.IdPlayer
                                )
                            )
                        );

                        // A place with hidden entries gets one summary row after its listed
                        // entries; for example, place 3 with MoreCount 12 adds a single item built
                        // from 3 and 12.
                        if (p.MoreCount > 0)
                        {
                            entries.Add(new PoolResultsItem(p.Place, p.MoreCount));
                        }
                    }
                });

                Entries = entries;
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

            // Only MenuCommand depends on IsBusy here, so it is the only command re-queried.
            MenuCommand.RaiseCanExecuteChanged();
        }
    }
}
