/*
 * Backs the side menu: each menu entry has a visibility flag and a navigation command, and the
 * flags follow login state and the navigation back stack. The constructor gets the navigation and
 * settings services from the default SimpleIoc container, subscribes to login, logout and
 * navigation-completed messages, and seeds the login flag from the main view model. Each of those
 * messages leads to UpdateMenuItemVisibility, which recomputes every flag. Each flag setter raises
 * PropertyChanged and re-queries its command's CanExecute, so a bound entry hides and disables
 * together. Close, login and logout are passed on to the main view model.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.AppServices;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels
{
    /// <summary>
    /// Subclasses can override the visibility rules and the three empty link handlers; the
    /// navigation, main and settings references are exposed to them as protected fields.
    /// </summary>
    public class VmMainMenu : ViewModelBase
    {
        private const string Tag = "VmMainMenu";
        protected readonly NavigationService2 Nav;
        protected readonly VmMain Main;
        protected readonly SettingsService Settings;

        public VmMainMenu(VmMain vmMain)
        {
            // A null main view model is rejected at once because the login flag, feature switches,
            // balance, menu flag and login/logout commands are all read through it.
            Main = vmMain ?? throw new ArgumentNullException(nameof(vmMain));
            // Both services must be registered in SimpleIoc before this view model is built;
            // GetInstance returns the container's shared instance.
            Nav = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<NavigationService2>();
            Settings = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<SettingsService>();

            // Subscriptions are keyed on this instance. The login message carries a LoginResp, but
            // the handler only uses the fact that it arrived.
            Messaging.Subscribe<LoginResp>(this, MessageType.LoggedIn, OnLoggedIn);
            Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
            Messaging.Subscribe(this, MessageType.NavigationCompleted, OnNavigationCompleted);

            // The explicit refresh after this is needed because the setter returns early when
            // nothing changes. With Main.IsLoggedIn false, the backing field is already false, so
            // no refresh would run and entries that don't need login, such as More Info and Home,
            // would never be computed.
            IsLoggedIn = Main.IsLoggedIn;
            UpdateMenuItemVisibility();
        }

        private bool _isLoggedIn;

        /// <summary>
        /// The private setter means changes come only from the constructor and the login/logout
        /// handlers. A real change raises PropertyChanged and recomputes every menu flag.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return _isLoggedIn; }
            private set
            {
                if (_isLoggedIn == value)
                {
                    return;
                }

                _isLoggedIn = value;
                RaisePropertyChanged(nameof(IsLoggedIn));
                UpdateMenuItemVisibility();
            }
        }

        private bool _isPendingBetsVisible;

        /// <summary>
        /// Every visibility property here follows one pattern: return if the value is unchanged,
        /// raise PropertyChanged, then call RaiseCanExecuteChanged on the matching command so its
        /// CanExecute, which returns this same flag, is read again.
        /// </summary>
        public bool IsPendingBetsVisible
        {
            get { return _isPendingBetsVisible; }
            private set
            {
                if (_isPendingBetsVisible == value)
                {
                    return;
                }

                _isPendingBetsVisible = value;
                RaisePropertyChanged(nameof(IsPendingBetsVisible));
                // PendingBetsCommand is built without a can-execute delegate, so this notification
                // doesn't change whether it can run.
                PendingBetsCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isMyAccountVisible;

        public bool IsMyAccountVisible
        {
            get { return _isMyAccountVisible; }
            private set
            {
                if (_isMyAccountVisible == value)
                {
                    return;
                }

                _isMyAccountVisible = value;
                RaisePropertyChanged(nameof(IsMyAccountVisible));
                MyAccountCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isSettingsVisible;

        public bool IsSettingsVisible
        {
            get { return _isSettingsVisible; }
            private set
            {
                if (_isSettingsVisible == value)
                {
                    return;
                }

                _isSettingsVisible = value;
                RaisePropertyChanged(nameof(IsSettingsVisible));
                SettingsCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isMoreInfoVisible;

        public bool IsMoreInfoVisible
        {
            get { return _isMoreInfoVisible; }
            private set
            {
                if (_isMoreInfoVisible == value)
                {
                    return;
                }

                _isMoreInfoVisible = value;
                RaisePropertyChanged(nameof(IsMoreInfoVisible));
                MoreInfoCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isSportsVisible;

        public bool IsSportsVisible
        {
            get { return _isSportsVisible; }
            private set
            {
                if (_isSportsVisible == value)
                {
                    return;
                }

                _isSportsVisible = value;
                RaisePropertyChanged(nameof(IsSportsVisible));
                SportsCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isContestVisible;

        public bool IsContestVisible
        {
            get { return _isContestVisible; }
            private set
            {
                if (_isContestVisible == value)
                {
                    return;
                }

                _isContestVisible = value;
                RaisePropertyChanged(nameof(IsContestVisible));
                ContestCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isStadiumLiveVisible;

        public bool IsStadiumLiveVisible
        {
            get { return _isStadiumLiveVisible; }
            private set
            {
                if (_isStadiumLiveVisible == value)
                {
                    return;
                }

                _isStadiumLiveVisible = value;
                RaisePropertyChanged(nameof(IsStadiumLiveVisible));
                LiveCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isParlayCardsVisible;

        public bool IsParlayCardsVisible
        {
            get { return _isParlayCardsVisible; }
            private set
            {
                if (_isParlayCardsVisible == value)
                {
                    return;
                }

                _isParlayCardsVisible = value;
                RaisePropertyChanged(nameof(IsParlayCardsVisible));
                CardsCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isRacingVisible;

        public bool IsRacingVisible
        {
            get { return _isRacingVisible; }
            private set
            {
                if (_isRacingVisible == value)
                {
                    return;
                }

                _isRacingVisible = value;
                RaisePropertyChanged(nameof(IsRacingVisible));
                RacingCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isTransfersVisible;

        public bool IsTransfersVisible
        {
            get { return _isTransfersVisible; }
            private set
            {
                if (_isTransfersVisible == value)
                {
                    return;
                }

                _isTransfersVisible = value;
                RaisePropertyChanged(nameof(IsTransfersVisible));
                TransfersCommand.RaiseCanExecuteChanged();
            }
        }
        private bool _isHomeVisible;

        public bool IsHomeVisible
        {
            get { return _isHomeVisible; }
            private set
            {
                if (_isHomeVisible == value)
                {
                    return;
                }

                _isHomeVisible = value;
                RaisePropertyChanged(nameof(IsHomeVisible));
                HomeCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Each command is created on first get and then cached. Every binding sees the same
        /// instance, and RaiseCanExecuteChanged reaches the handlers attached to it. A setter that
        /// runs before the getter also creates the command.
        /// </summary>
        private RelayCommand _closeCommand;

        public RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand
                    ?? (_closeCommand = new RelayCommand(CloseCommandExecute));
            }
        }

        private void CloseCommandExecute()
        {
            // Only clears the main view model's menu flag; the main view model does the actual
            // hiding.
            Main.IsMenuVisible = false;
        }

        /// <summary>
        /// Returns the main view model's own command instances, so their can-execute state and
        /// behaviour belong to it, not to this menu.
        /// </summary>
        public RelayCommand LoginCommand
        {
            get { return Main.LoginCommand; }
        }

        public RelayCommand LogoutCommand
        {
            get { return Main.LogoutCommand; }
        }

        private RelayCommand _pendingBetsCommand;

        public RelayCommand PendingBetsCommand
        {
            get
            {
                return _pendingBetsCommand
                    ?? (_pendingBetsCommand = new RelayCommand(PendingBetsCommandExecute));
            }
        }

        private void PendingBetsCommandExecute()
        {
            Nav.NavigatePendingTickets();
        }

        private RelayCommand _sportsCommand;

        public RelayCommand SportsCommand
        {
            get
            {
                // CanExecute mirrors IsSportsVisible. Each command below that is built with a
                // can-execute delegate pairs with its visibility flag the same way.
                return _sportsCommand
                    ?? (_sportsCommand = new RelayCommand(SportsCommandExecute, SportsCommandCanExecute));
            }
        }

        private bool SportsCommandCanExecute()
        {
            return IsSportsVisible;
        }

        private void SportsCommandExecute()
        {
            Nav.NavigateSports();
        }

        private RelayCommand _contestCommand;

        public RelayCommand ContestCommand
        {
            get
            {
                return _contestCommand
                    ?? (_contestCommand = new RelayCommand(ContestCommandExecute, ContestCommandCanExecute));
            }
        }

        private bool ContestCommandCanExecute()
        {
            return IsContestVisible;
        }

        /// <summary>
        /// This is async void because RelayCommand takes an Action. An exception from
        /// NavigateContestMenu isn't returned to the caller; it is raised on the synchronization
        /// context.
        /// </summary>
        private async void ContestCommandExecute()
        {
            await Nav.NavigateContestMenu();
        }

        private RelayCommand _liveCommand;

        public RelayCommand LiveCommand
        {
            get
            {
                return _liveCommand
                    ?? (_liveCommand = new RelayCommand(LiveCommandExecute, LiveCommandCanExecute));
            }
        }

        private bool LiveCommandCanExecute()
        {
            return IsStadiumLiveVisible;
        }

        private void LiveCommandExecute()
        {
            Nav.NavigateLive();
        }

        private RelayCommand _cardsCommand;

        public RelayCommand CardsCommand
        {
            get
            {
                return _cardsCommand
                    ?? (_cardsCommand = new RelayCommand(CardsCommandExecute, CardsCommandCanExecute));
            }
        }

        private bool CardsCommandCanExecute()
        {
            return IsParlayCardsVisible;
        }

        private void CardsCommandExecute()
        {
            Nav.NavigateCardList();
        }

        private RelayCommand _racingCommand;

        public RelayCommand RacingCommand
        {
            get
            {
                return _racingCommand
                    ?? (_racingCommand = new RelayCommand(RacingCommandExecute, RacingCommandCanExecute));
            }
        }

        private bool RacingCommandCanExecute()
        {
            return IsRacingVisible;
        }

        private void RacingCommandExecute()
        {
            Nav.NavigateRacing();
        }

        private RelayCommand _myAccountCommand;

        public RelayCommand MyAccountCommand
        {
            get
            {
                return _myAccountCommand
                    ?? (_myAccountCommand = new RelayCommand(MyAccountExecute, MyAccountCanExecute));
            }
        }

        private bool MyAccountCanExecute()
        {
            return IsMyAccountVisible;
        }

        private void MyAccountExecute()
        {
            Nav.NavigateMyAccount();
        }

        private RelayCommand _transfersCommand;

        public RelayCommand TransfersCommand
        {
            get
            {
                return _transfersCommand
                    ?? (_transfersCommand = new RelayCommand(TransfersExecute, TransfersCanExecute));
            }
        }

        private bool TransfersCanExecute()
        {
            return IsTransfersVisible;
        }

        private void TransfersExecute()
        {
            Nav.NavigateTransfers();
        }

        private RelayCommand _settingsCommand;

        public RelayCommand SettingsCommand
        {
            get
            {
                return _settingsCommand
                    ?? (_settingsCommand = new RelayCommand(SettingsExecute, SettingsCanExecute));
            }
        }

        private bool SettingsCanExecute()
        {
            return IsSettingsVisible;
        }

        private void SettingsExecute()
        {
            Nav.NavigateSettingsMenu();
        }

        /// <summary>
        /// RgCommand, ContactCommand and TermsCommand have no can-execute check, and their handlers
        /// are empty virtual methods, so they do nothing unless a subclass overrides the handler.
        /// </summary>
        private RelayCommand _rgCommand;

        public RelayCommand RgCommand
        {
            get
            {
                return _rgCommand
                    ?? (_rgCommand = new RelayCommand(RgCommandExecute));
            }
        }

        protected virtual void RgCommandExecute()
        {
        }

        private RelayCommand _contactCommand;

        public RelayCommand ContactCommand
        {
            get
            {
                return _contactCommand
                    ?? (_contactCommand = new RelayCommand(ContactCommandExecute));
            }
        }

        protected virtual void ContactCommandExecute()
        {
        }

        private RelayCommand _termsCommand;

        public RelayCommand TermsCommand
        {
            get
            {
                return _termsCommand
                    ?? (_termsCommand = new RelayCommand(TermsCommandExecute));
            }
        }

        protected virtual void TermsCommandExecute()
        {
        }

        private RelayCommand _moreInfoCommand;

        public RelayCommand MoreInfoCommand
        {
            get
            {
                return _moreInfoCommand
                    ?? (_moreInfoCommand = new RelayCommand(MoreInfoCommandExecute, MoreInfoCommandCanExecute));
            }
        }

        private bool MoreInfoCommandCanExecute()
        {
            return IsMoreInfoVisible;
        }

        private void MoreInfoCommandExecute()
        {
            Nav.NavigateMoreInfo();
        }

        private RelayCommand _homeCommand;

        public RelayCommand HomeCommand
        {
            get
            {
                return _homeCommand
                    ?? (_homeCommand = new RelayCommand(HomeCommandExecute, HomeCommandCanExecute));
            }
        }

        private bool HomeCommandCanExecute()
        {
            return IsHomeVisible;
        }

        private void HomeCommandExecute()
        {
            Nav.NavigateHome();
        }

        /// <summary>
        /// Recomputes all eleven flags from login state, feature switches, a config value and the
        /// back stack. Most entries follow one rule: hidden while their own view key is in the
        /// navigation back stack. All entries except More Info and Home also require login.
        /// </summary>
        protected virtual void UpdateMenuItemVisibility()
        {
            // Any exception is swallowed. Flags assigned before the failing line keep their new
            // values, and the rest keep their old ones.
            try
            {
                // Because && short-circuits, Main.PlayerBalance is never read while logged out.
                // Pending bets also need KYC verification, and they are hidden by the MyAccount
                // back-stack key rather than a key of their own.
                IsPendingBetsVisible = IsLoggedIn && Main.PlayerBalance.IsKycVerified && !Nav.IsInBackStack(ViewKey.MyAccount);
                IsMyAccountVisible = IsLoggedIn && !Nav.IsInBackStack(ViewKey.MyAccount);
                IsTransfersVisible = IsLoggedIn && !Nav.IsInBackStack(ViewKey.Transfers);
                IsSettingsVisible = IsLoggedIn && !Nav.IsInBackStack(ViewKey.SettingsMenu);
                IsMoreInfoVisible = !Nav.IsInBackStack(ViewKey.Info);
                // Home is the one entry tested against the current page instead of the back stack:
                // it hides only while the root page is showing.
                IsHomeVisible = !Nav.IsRootCurrent();
                IsSportsVisible = IsLoggedIn && !Nav.IsInBackStack(ViewKey.Sports);
                // Contest and live entries also need their feature switch on the main view model,
                // which is checked before login.
                IsContestVisible = Main.IsContestFeatureEnabled && IsLoggedIn && !Nav.IsInBackStack(ViewKey.ContestMenu);
                IsStadiumLiveVisible = Main.IsLiveFeatureEnabled && IsLoggedIn && !Nav.IsInBackStack(ViewKey.LiveInventory);
                // The config value is read on every refresh, with false passed as the default.
                // Parlay cards therefore stay hidden unless the setting turns them on.
                IsParlayCardsVisible = IsLoggedIn && !Nav.IsInBackStack(ViewKey.CardList) && Settings.ConfigStore.GetValue("MobileService.App.IsParlayCardsVisible", false);
                IsRacingVisible = IsLoggedIn && !Nav.IsInBackStack(ViewKey.Racing);
            }
            catch
            {
            }

        }

        private void OnLoggedIn(object sender, LoginResp args)
        {
            // Refreshes explicitly because the setter skips the refresh when the flag was already
            // true, as with a repeated login message.
            IsLoggedIn = true;
            UpdateMenuItemVisibility();
        }

        private void OnLoggedOut(object sender)
        {
            // Refreshes explicitly for the same reason when the flag was already false.
            IsLoggedIn = false;
            UpdateMenuItemVisibility();
        }

        private void OnNavigationCompleted(object sender)
        {
            // Navigation changes the back stack, and the back stack decides which entries hide, so
            // every completed navigation triggers a full refresh.
            UpdateMenuItemVisibility();
        }
    }
}
