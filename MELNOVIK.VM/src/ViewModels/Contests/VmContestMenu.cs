/*
 * Backs the contest hub screen, with commands to open the shared menu, active entries and
 * standings, plus an enter-contest command. Each navigation command wraps its call in the
 * "Navigating" busy label, and all commands are disabled while the view model is busy.
 * OnIsBusyChanged refreshes their enabled state. The menu icon is decided once at construction
 * from VmMain.IsDefaultBetEnabled.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using MELNOVIK.Services;
using System;

namespace MELNOVIK.ViewModels.Contests
{
    public class VmContestMenu : VmStgBase
    {
        private readonly VmMain _main;
        private readonly NavigationService2 _nav;

        
        public bool IsMenuIconEnabled { get; }
        /// <summary>
        /// Empty string when the menu icon is disabled; both values are fixed at construction and
        /// do not follow later changes on VmMain.
        /// </summary>
        public string menuImage { get; }

        public VmContestMenu()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = IsMenuIconEnabled ? "ic_menu.png" : string.Empty;
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }

        private RelayCommand _menuCommand;

        public RelayCommand MenuCommand =>
            _menuCommand ?? (_menuCommand = new RelayCommand(
                () => MenuCommandExecute(),
                () => MenuCommandCanExecute()));

        private bool MenuCommandCanExecute()
            => !IsBusy;

        /// <summary>
        /// Opens the shared side menu by setting a flag on the VmMain singleton rather than
        /// navigating.
        /// </summary>
        private void MenuCommandExecute()
            => _main.IsMenuVisible = true;

        private RelayCommand _activeEntriesCommand;

        public RelayCommand ActiveEntriesCommand =>
            _activeEntriesCommand ?? (_activeEntriesCommand = new RelayCommand(
                () => ActiveEntriesCommandExecute(),
                () => ActiveEntriesCommandCanExecute()));

        private bool ActiveEntriesCommandCanExecute()
            => !IsBusy;

        /// <summary>
        /// The finally clears the "Navigating" label even when navigation throws, so the other
        /// commands are re-enabled.
        /// </summary>
        private async void ActiveEntriesCommandExecute()
        {
            AddBusy("Navigating");
            try
            {
                await _nav.NavigateContestActiveEntries() ;
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        private RelayCommand _StandingsCommand;

        public RelayCommand StandingsCommand =>
            _StandingsCommand ?? (_StandingsCommand = new RelayCommand(
                () => StandingsCommandExecute(),
                () => StandingsCommandCanExecute()));

        private bool StandingsCommandCanExecute()
            => !IsBusy;

        private async void StandingsCommandExecute()
        {
            AddBusy("Navigating");
            try
            {
                await _nav.NavigateContestResultsMenu();
            }
            finally
            {
                RemoveBusy("Navigating");
            }

        }

        private RelayCommand _EnterContestCommand;

        public RelayCommand EnterContestCommand =>
            _EnterContestCommand ?? (_EnterContestCommand = new RelayCommand(
                () => EnterContestCommandExecute(),
                () => EnterContestCommandCanExecute()));

        private bool EnterContestCommandCanExecute()
            => !IsBusy;

        private async void EnterContestCommandExecute()
        {
            AddBusy("Navigating");
            try
            {
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        /// <summary>
        /// Re-queries CanExecute on the navigation commands so bound buttons disable when a busy
        /// label is added and re-enable when the last one is removed.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            ActiveEntriesCommand.RaiseCanExecuteChanged();
            StandingsCommand.RaiseCanExecuteChanged();
            EnterContestCommand.RaiseCanExecuteChanged();
        }
    }
}
