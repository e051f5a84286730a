/*
 * Screen model for the list of a user's active contest entries. Refresh fetches the entries from
 * the mobile contest service and rebuilds EntryGroups, and it runs again whenever a
 * sports-picks-submitted message arrives. SelectEntryCommand opens an entry's details and
 * MenuCommand shows the main menu. Both commands depend on IsBusy, which AddBusy and RemoveBusy
 * change around each load and navigation, and OnIsBusyChanged re-queries them. Cleanup drops the
 * message subscription made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Contests;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    public class VmActiveEntries : VmStgBase, IRefreshable
    {
        private readonly VmMain _main;
        private readonly IApiServiceFactory _svcFactory;
        private readonly NavigationService2 _nav;
        private readonly VmNotification _notify;

        private IList<EntryGroup> _entryGroups;
        /// <summary>
        /// This starts true, so before the first successful Refresh the view reports having entries
        /// while EntryGroups is still null.
        /// </summary>
        private bool _hasEntries = true;

        private bool _warningIConImage = false;

        public VmActiveEntries()
        {
            // Dependencies come from the SimpleIoc default container, so they must be registered
            // before this screen model is constructed.
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();


            // The menu icon flag, its image name and the warning icon flag all follow
            // IsDefaultBetEnabled as read here, and nothing later updates them.
            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = (IsMenuIconEnabled) ? "ic_menu.png" : string.Empty;
            WarningIConImage = IsMenuIconEnabled;

            // Each picks-submitted message triggers a full Refresh through OnPicksSubmitted.
            Messaging.Subscribe<SubmitSportsBetResp>(this, MessageType.SportsContestPicksSubmitted, OnPicksSubmitted);
        }

        public override void Cleanup()
        {
            // Removes the subscription made in the constructor, then runs the base cleanup.
            Messaging.Unsubscribe<SubmitSportsBetResp>(this, MessageType.SportsContestPicksSubmitted);
            base.Cleanup();
        }

        public IList<EntryGroup> EntryGroups
        {
            get => _entryGroups;
            private set
            {
                // A change is raised on every set, with no equality check, and each Refresh
                // assigns a new list.
                _entryGroups = value;
                RaisePropertyChanged();
            }
        }

        public bool HasEntries
        {
            get => _hasEntries;
            private set
            {
                if (_hasEntries == value) return;
                _hasEntries = value;
                RaisePropertyChanged();
            }
        }

        public bool WarningIConImage
        {
            get => _warningIConImage;
            private set
            {
                _warningIConImage = value;
                RaisePropertyChanged();
            }
        }

        public bool IsMenuIconEnabled { get; }
        public string menuImage { get; }


        #region Toolbar Commands 

        private RelayCommand _menuCommand;
        public RelayCommand MenuCommand => _menuCommand ??
                                                (_menuCommand =
                                                    new RelayCommand(MenuCommandExecute, MenuCommandCanExecute));

        private bool MenuCommandCanExecute()
        {
            return !IsBusy;
        }

        private void MenuCommandExecute()
        {
            _main.IsMenuVisible = true;
        }

        #endregion


        #region Selection Commands

        private RelayCommand<Entry> _selectEntryCommand;

        public RelayCommand<Entry> SelectEntryCommand => _selectEntryCommand ??
                                                         (_selectEntryCommand =
                                                             new RelayCommand<Entry>(SelectEntryCommandExecute,
                                                                 SelectEntryCommandCanExecute));

        private bool SelectEntryCommandCanExecute(Entry value)
        {
            // Requires an idle screen and a non-null entry whose CanSelect holds.
            return !IsBusy && value != null && value.CanSelect;
        }

        private async void SelectEntryCommandExecute(Entry value)
        {
            AddBusy("Navigating");
            try
            {
                // Passes the entry id, its group's contest name and its sequence number. The
                // finally block calls RemoveBusy with the same text given to AddBusy, even when
                // navigation throws.
                await _nav.NavigateContestEntryDetails(value.EntryId, value.ContainingGroup.ContestName,
                    value.EntrySeq);
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        #endregion


        #region Refresh

        public bool CanRefresh()
        {
            return !IsBusy;
        }

        public async Task Refresh()
        {
            AddBusy("Loading entries...");
            try
            {
                var resp = await _svcFactory.CreateMobileContestService().GetActiveEntries();
                // On success the groups are replaced wholesale, with one EntryGroup built per
                // group in the response.
                EntryGroups = new List<EntryGroup>(resp.EntryGroups.Select(eg => new EntryGroup(eg)));
                HasEntries = EntryGroups.Count > 0;
            }
            catch (Exception e)
            {
                // Failures from the fetch or the rebuild go to the notification handler instead of
                // propagating, and EntryGroups and HasEntries keep their previous values.
                await _notify.HandleException(e);
            }
            finally
            {
                RemoveBusy("Loading entries...");
            }
        }

        /// <summary>
        /// Bound controls re-check CanExecute only when told, so each busy change re-queries both
        /// commands.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            MenuCommand.RaiseCanExecuteChanged();
            SelectEntryCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Exceptions from the fetch and the rebuild are caught inside Refresh itself.
        /// </summary>
        private async void OnPicksSubmitted(object sender, SubmitSportsBetResp args)
        {
            await Refresh();
        }
        #endregion
    }


}
