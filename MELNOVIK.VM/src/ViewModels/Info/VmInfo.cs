/*
 * Backs the info menu screen. The constructor takes navigation, the main view model, the
 * notification handler and settings from the shared SimpleIoc container, and reads a config flag
 * that shows or hides account deletion. Each command except the menu command is created on first
 * access and cached in its backing field. Each handler runs one navigation call or opens a link
 * inside a try/catch that passes any exception to the notification handler. All of these services
 * are resolved during construction, so they need to be registered before the view model is built.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;
using Xamarin.Essentials;

namespace MELNOVIK.ViewModels.Info
{
    /// <summary>
    /// Info menu screen. Each entry navigates or opens a link, and errors are passed to the
    /// notification handler instead of being thrown.
    /// </summary>
    public class VmInfo : VmStgBase
    {
        /// <summary>
        /// Resolved once in the constructor and shared by every command handler below.
        /// </summary>
        readonly NavigationService2 _nav;
        readonly VmMain _main;
        private bool _enableDeleteAccount = false;
        readonly VmNotification _notify;

        /// <summary>
        /// Bindable flag. The setter raises a change notification on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public bool EnableDeleteAccount 
        { get { return _enableDeleteAccount; }
          set { _enableDeleteAccount = value; RaisePropertyChanged(nameof(EnableDeleteAccount)); } }
        
        public VmInfo()
        {
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();


            // Used only here for the initial flag. The delete-account handler resolves the
            // settings again each time it runs.
            var _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            // Delete Account stays hidden unless the config flag is true; the default is false.
            EnableDeleteAccount = _settings.ConfigStore.GetValue("MobileService.App.EnableDeleteAccount", false);
        }

        /// <summary>
        /// Creates a new command on each access and only shows the menu.
        /// </summary>
        public RelayCommand MenuCommand => new RelayCommand(() => _main.IsMenuVisible = true);

        RelayCommand _houseRulesCommand;
        /// <summary>
        /// Created on first access and then reused, so the view always binds to the same command
        /// instance.
        /// </summary>
        public RelayCommand HouseRulesCommand => _houseRulesCommand ?? (_houseRulesCommand = new RelayCommand(HouseRulesCommandExecute));
        /// <summary>
        /// async void because RelayCommand takes a plain Action. The try/catch is the only place
        /// its exceptions are observed, since there is no task for a caller to await.
        /// </summary>
        async void HouseRulesCommandExecute()
        {
            try
            {
                await _nav.NavigateHouseRules();
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
        }

        RelayCommand _faqsCommand;
        public RelayCommand FaqsCommand => _faqsCommand ?? (_faqsCommand = new RelayCommand(FaqsCommandExecute));
        async void FaqsCommandExecute()
        {
            try
            {
                await _nav.NavigateFaqs();
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
        }

        RelayCommand _aboutCommand;
        public RelayCommand AboutCommand => _aboutCommand ?? (_aboutCommand = new RelayCommand(AboutCommandExecute));
        async void AboutCommandExecute()
        {
            try
            {
                // Not awaited, so only synchronous exceptions reach the handler.
                _nav.NavigateAbout();
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
        }

        RelayCommand _deleteaccountCommand;

        /// <summary>
        /// Cached like the other commands, but its handler is synchronous and opens an external
        /// link rather than navigating.
        /// </summary>
        public RelayCommand DeleteAccountCommand => _deleteaccountCommand ?? (_deleteaccountCommand = new RelayCommand(deleteAccountCommandExecute));
        void deleteAccountCommandExecute()
        {
            try
            {
                // Settings are read on every tap, so a changed config URL takes effect the next
                // time the command runs.
                var _settings = SimpleIoc.Default.GetInstance<SettingsService>();
                // The config value overrides the built-in default link; an empty value turns the
                // action off.
                var url = _settings.ConfigStore.GetValue("MobileService.App.DeleteAccountURL", "https://media.example/mobile/DeleteAccount/AccountDeletionForm.html");

                if (!string.IsNullOrEmpty(url))
                    Launcher.OpenAsync(url);
            }
            catch (Exception e)
            {
                 _notify.HandleException(e);
            }
        }

        RelayCommand _responsibleGamingCommand;
        /// <summary>
        /// Cached on first access. The handler follows the same await-and-forward-errors pattern as
        /// the house rules and FAQ commands.
        /// </summary>
        public RelayCommand ResponsibleGamingCommand => _responsibleGamingCommand ?? (_responsibleGamingCommand = new RelayCommand(ResponsibleGamingCommandExecute));
        async void ResponsibleGamingCommandExecute()
        {
            try
            {
                await _nav.NavigateResponsibleGaming();
            }
            catch (Exception e)
            {
                await _notify.HandleException(e);
            }
        }
    }
}
