/*
 * Backs the settings menu: one command opens the main menu, and the others open the location
 * settings or the default bet amounts. Each command is disabled while the page is busy. Each
 * navigation adds a busy entry while it runs, so OnIsBusyChanged disables the commands during it.
 * The location and default-bet flags are read once in the constructor, from the config store and
 * from VmMain.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Settings
{
    public class VmSettingsMenu : VmStgBase
    {
        #region Fields

        private readonly VmMain _main;
        private readonly NavigationService2 _nav;

        private RelayCommand _menuCommand;
        private RelayCommand _locationCommand;
        private RelayCommand _defaultBetAmountsCommand;

        #endregion Fields

        #region Constructors

        public VmSettingsMenu()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            IsDefaultBetEnabled = _main.IsDefaultBetEnabled;
            SettingsService settings = SimpleIoc.Default.GetInstance<SettingsService>();

            // Reads the config value with false as the default when the key is absent;
            // LocationCommand is enabled only when the value is true.
            IsLocationEnabled = settings.ConfigStore.GetValue("MobileService.App.DisableLocation", false);
        }

        #endregion Constructors

        #region Public Properties

        public bool IsLocationEnabled { get; }

        public bool IsDefaultBetEnabled { get; }

        public RelayCommand MenuCommand
        {
            get
            {
                return _menuCommand ?? (_menuCommand = new RelayCommand(
                    MenuCommandExecute, MenuCommandCanExecute));
            }
        }

        private bool MenuCommandCanExecute()
        {
            return !IsBusy;
        }

        private void MenuCommandExecute()
        {
            _main.IsMenuVisible = true;
        }

        public RelayCommand LocationCommand
        {
            get
            {
                return _locationCommand ?? (_locationCommand = new RelayCommand(
                    LocationCommandExecute, LocationCommandCanExecute));
            }
        }

        private bool LocationCommandCanExecute()
        {
            // The flag never changes after construction, so a false value keeps this command
            // disabled for the life of the page.
            return !IsBusy && IsLocationEnabled;
        }

        private async void LocationCommandExecute()
        {
            AddBusy("Navigating");

            try
            {
                // There is no catch; the finally still removes the busy entry if navigation
                // throws.
                await _nav.NavigateLocationSettings();
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        public RelayCommand DefaultBetAmountsCommand
        {
            get
            {
                return _defaultBetAmountsCommand ?? (_defaultBetAmountsCommand = new RelayCommand(
                    DefaultBetAmountsCommandExecute, DefaultBetAmountsCommandCanExecute));
            }
        }

        private bool DefaultBetAmountsCommandCanExecute()
        {
            return !IsBusy;
        }

        private async void DefaultBetAmountsCommandExecute()
        {
            AddBusy("Navigating");

            try
            {
                await _nav.NavigateDefaultBetAmounts();
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// All three commands read IsBusy, so each one is re-checked whenever the busy state
        /// changes.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            MenuCommand.RaiseCanExecuteChanged();
            LocationCommand.RaiseCanExecuteChanged();
            DefaultBetAmountsCommand.RaiseCanExecuteChanged();
        }

        #endregion Protected Methods
    }
}
