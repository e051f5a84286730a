/*
 * Central view model for the app shell: it tracks the player's session, drives login and logout,
 * and reacts to app lifecycle and security messages. The constructor resolves its services from
 * the container and subscribes to broadcast messages. AppStart runs the initializing dialog, reads
 * feature switches, checks device security and then calls AfterInit, which opens the login dialog.
 * DoLogin feeds the dialog's result into AfterLoginResult; its logged-in branch reaches
 * OnLoggedIn, which fills the player properties, and OnLoggedOut clears them. IsLoggedIn and
 * IsBusy together decide which of the four cached commands can run, and virtual hooks let
 * subclasses add registration, password and multi-factor flows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using MELNOVIK.AppServices;
using MELNOVIK.Extensions;
using MELNOVIK.Indigo.Models;
using static MELNOVIK.Indigo.Models.Constants;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.ViewModels.IAM;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using System.Web;


namespace MELNOVIK.ViewModels
{
    /// <summary>
    /// Busy tracking (AddBusy, RemoveBusy, IsBusy, OnIsBusyChanged) and the Set and
    /// RaisePropertyChanged helpers used throughout come from VmStgBase.
    /// </summary>
    public class VmMain : VmStgBase
    {
        // ** PRIVATE FIELDS ************************************************ //
        private const string Tag = "VmMain";
        /// <summary>
        /// Static, so it is shared by every instance and readable as VmMain.AuthDelegateData;
        /// OnLoggedIn copies it from the login response and OnLoggedOut sets it back to null.
        /// </summary>
        public static Dictionary<string, string> AuthDelegateData;

        /// <summary>
        /// Every service field is filled once in the constructor from SimpleIoc, except the event
        /// tracker, which comes from the Xamarin DependencyService.
        /// </summary>
        protected readonly NavigationService2 Nav;
        protected readonly StringService Strings;
        protected readonly IApiServiceFactory SvcFactory;
        protected readonly InteractionService Interact;
        protected readonly ILogger Logger;
        public readonly IPlatform Platform;
        protected readonly SettingsService Settings;
        private readonly ISecurityChecker _securityChecker;
        private readonly IBeaconService _beaconService;
        private readonly IGeoComplyService _geoComplyService;
        private readonly SecurityCheckService _securityCheckService;
        protected readonly VmNotification _notify;
        private readonly AppsFlyer.IEventTrackerService _eventTracker;
        private readonly VmBalance _balance;

        /// <summary>
        /// Read by AfterLoginResult when the dialog asks for multi-factor authentication, so it
        /// must be set before that result is dispatched.
        /// </summary>
        private string _userNamefor2FA;
        private bool _isRateMyAppVisable;

        /// <summary>
        /// Despite its name, the only use here is to decide whether the welcome toast is shown
        /// after login.
        /// </summary>
        public bool IsDefaultBetEnabled { get; set; } = true;
        private Currency _playerCurrency;
        private bool _isMenuVisible;
        private bool _isParlayCardsVisible;
        private bool _isLoggedIn;
        private string _userName;
        private int _idPlayer;
        private string _acctNum;
        private string _lastUsedDefaultBetValue;
        private string _playerName;
        private string _playerFName;
        private string _playerLName;
        private bool _isContestFeatureEnabled;
        private bool _isLiveFeatureEnabled;
        private RelayCommand _logoutCommand;
        private RelayCommand _loginCommand;
        private RelayCommand _messagesCommand;
        private RelayCommand _registerCommand;

        public ObservableCollection<VmBannerMessage> BannerMessages { get; } = new ObservableCollection<VmBannerMessage>();

        // ** CONSTRUCTORS ************************************************* //
        public VmMain()
        {
            Logger = SimpleIoc.Default.GetInstance<ILogger>();
            Platform = SimpleIoc.Default.GetInstance<IPlatform>();
            SvcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            Interact = SimpleIoc.Default.GetInstance<InteractionService>();
            Nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            Settings = SimpleIoc.Default.GetInstance<SettingsService>();
            Strings = SimpleIoc.Default.GetInstance<StringService>();
            _securityChecker = SimpleIoc.Default.GetInstance<ISecurityChecker>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _securityCheckService = SimpleIoc.Default.GetInstance<SecurityCheckService>();
            _balance = SimpleIoc.Default.GetInstance<VmBalance>();
            _geoComplyService = SimpleIoc.Default.GetInstance<IGeoComplyService>();
            // DependencyService.Get returns null when no implementation is registered, which is
            // why OnLoggedIn calls the tracker through a null-conditional.
            _eventTracker = DependencyService.Get<AppsFlyer.IEventTrackerService>();
            _beaconService = SimpleIoc.Default.GetInstance<IBeaconService>();

            // The menu view model gets a reference to this instance so it can bind to the session
            // state kept here.
            MainMenu = ViewModelFactory.CreateMainMenuViewModel(this);

            // These subscriptions last for the object's lifetime; the invalid-session subscription
            // is added and removed per login in OnLoggedIn and OnLoggedOut.
            Messaging.Subscribe(this, MessageType.NotAuthorized, OnNotAuthorized);
            Messaging.Subscribe(this, MessageType.NavigationCompleted, OnNavigationCompleted);
            Messaging.Subscribe<DeviceSecurityBreach>(this, MessageType.DeviceSecurityBreach, OnDeviceSecurityBreach);
            Messaging.Subscribe(this, MessageType.IdleTimeout, OnIdleTimeout);
            Messaging.Subscribe(this, MessageType.OpenRateMyApp, OnOpenRateMyApp);
            Messaging.Subscribe(this, MessageType.CloseRateMyApp, OnCloseAction);
        }
        public string UserNameFor2FA
        {
            get => _userNamefor2FA;
            set
            {
                if (_userNamefor2FA != value)
                {
                    _userNamefor2FA = value;
                    RaisePropertyChanged(nameof(UserNameFor2FA));
                }
            }
        }

        public bool IsRateMyAppVisable
        {
            // The private setter means visibility changes only through the OpenRateMyApp and
            // CloseRateMyApp message handlers.
            get => _isRateMyAppVisable; private set
            {
                if (_isRateMyAppVisable == value)
                    return;
                _isRateMyAppVisable = value;
                RaisePropertyChanged(nameof(IsRateMyAppVisable));
            }
        }

        public bool IsEmailVerfied { get; set; }

        // ** PUBLIC properties ********************************************//
        public string DynamicLoginKeypadvalue
        {
            get
            {
                // Read from the config store on every access, not cached; the fallback passed is
                // the lowercase text "numeric".
                return Settings.ConfigStore.GetValue("MobileService.App.Login.KeyPad", "Numeric".ToLower());
            }
        }

        public bool EnableRateMyApp
        {
            get
            {
                // Also read fresh on each access; OnLoggedIn checks it to decide whether to report
                // the app version after login.
                return Settings.ConfigStore.GetValue("MobileService.App.EnableRateMyApp", true);
            }
        }

        public bool EnableRememberPassword
        {
            get
            {
                return Settings.ConfigStore.GetValue("MobileService.App.EnableRememberPassword", false);
            }
        }

        public VmBalance PlayerBalance
        {
            get { return _balance; }
        }

        public Currency PlayerCurrency
        {
            get { return _playerCurrency; }
            // MvvmLight's Set stores the value and raises PropertyChanged only when the new value
            // differs from the old one.
            set { Set(() => PlayerCurrency, ref _playerCurrency, value); }
        }

        /// <summary>
        /// Fixed at true; the menu is never disabled by this class.
        /// </summary>
        public bool IsMenuEnabled => true;
        public bool IsMenuVisible
        {
            get { return _isMenuVisible; }
            set
            {
                if (_isMenuVisible != value)
                {
                    _isMenuVisible = value;
                    RaisePropertyChanged("IsMenuVisible");
                }
            }
        }

        public bool IsParlayCardsVisible
        {
            get { return _isParlayCardsVisible; }
            set
            {
                if (_isParlayCardsVisible != value)
                {
                    _isParlayCardsVisible = value;
                    RaisePropertyChanged("IsParlayCardsVisible");
                }
            }
        }

        /// <summary>
        /// Each of the four commands depends on this flag in its CanExecute, so a change must
        /// re-query all of them.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return _isLoggedIn; }
            private set
            {
                GetHashCode();
                // Commands are re-queried only on a real change, so setting the same value twice
                // does not refresh bindings.
                if (_isLoggedIn != value)
                {
                    _isLoggedIn = value;
                    RaisePropertyChanged(nameof(IsLoggedIn));
                    LoginCommand.RaiseCanExecuteChanged();
                    LogoutCommand.RaiseCanExecuteChanged();
                    RegisterCommand.RaiseCanExecuteChanged();
                    MessagesCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string UserName
        {
            get { return _userName; }
            private set { Set(() => UserName, ref _userName, value); }
        }

        /// <summary>
        /// This flag and the three below are copied from the login response in OnLoggedIn and not
        /// reset on logout.
        /// </summary>
        public bool PlayerKycWelcomeViewed { get; private set; }

        public bool ConsentUpgradeRequred { get; private set; }

        public bool KYCVerified { get; private set; }

        public bool IsPlayerRegisterdFromCRM { get; private set; }

        public int IdPlayer
        {
            get { return _idPlayer; }
            private set
            {
                if (_idPlayer != value)
                {
                    _idPlayer = value;
                    RaisePropertyChanged(nameof(IdPlayer));
                }
            }
        }

        public string AcctNum
        {
            get { return _acctNum; }
            private set { Set(() => AcctNum, ref _acctNum, value); }
        }

        public string LastUsedDefaultBetValue
        {
            get { return _lastUsedDefaultBetValue; }
            private set { Set(() => LastUsedDefaultBetValue, ref _lastUsedDefaultBetValue, value); }
        }

        public string PlayerName
        {
            get { return _playerName; }
            private set { Set(() => PlayerName, ref _playerName, value); }
        }

        public string PlayerFName
        {
            get { return _playerFName; }
            private set { Set(() => PlayerFName, ref _playerFName, value); }
        }

        public string PlayerLName
        {
            get { return _playerLName; }
            private set { Set(() => PlayerLName, ref _playerLName, value); }
        }

        public bool IsContestFeatureEnabled
        {
            get { return _isContestFeatureEnabled; }
            private set
            {
                if (_isContestFeatureEnabled != value)
                {
                    _isContestFeatureEnabled = value;
                    RaisePropertyChanged(nameof(IsContestFeatureEnabled));
                }
            }
        }

        public bool IsLiveFeatureEnabled
        {
            get { return _isLiveFeatureEnabled; }
            private set
            {
                if (_isLiveFeatureEnabled != value)
                {
                    _isLiveFeatureEnabled = value;
                    RaisePropertyChanged(nameof(IsLiveFeatureEnabled));
                }
            }
        }
        // ** NAVIGATION AND MENU******************************************** //
        public VmMainMenu MainMenu { get; }

        public RelayCommand MenuCommand
        {
            get
            {
                // Unlike the other commands, a new RelayCommand is built on every read, and it has
                // no CanExecute condition.
                return new RelayCommand(() => IsMenuVisible = true);
            }
        }

        public RelayCommand LogoutCommand
        {
            get
            {
                // Created lazily and cached so RaiseCanExecuteChanged is called on the same
                // instance the view bound to.
                return _logoutCommand ?? (_logoutCommand = new RelayCommand(LogoutCommandExecute, LogoutCommandCanExecute));
            }
        }
        /// <summary>
        /// Logout is offered only while a session exists and nothing is busy.
        /// </summary>
        private bool LogoutCommandCanExecute()
        {
            return IsLoggedIn && !IsBusy;
        }
        /// <summary>
        /// Async void so it can serve as a command handler; passing true selects the "Logging
        /// out..." busy label.
        /// </summary>
        private async void LogoutCommandExecute()
        {
            await OnLogOutExecute(true);
        }

        /// <summary>
        /// Clears the local session even when the server call fails: errors go to the notification
        /// service and the finally block always runs OnLoggedOut and releases the busy label.
        /// </summary>
        public async Task OnLogOutExecute(bool isNormalLogout, string typeLogout = "logout")
        {
            // The same string is passed to AddBusy and RemoveBusy, so the two calls pair up
            // whichever label is chosen.
            var busyIndicatorStr = isNormalLogout ? "Logging out..." : "Please wait...";
            // Checked before AddBusy, so a call while logged out adds no busy entry and shows no
            // post-logout message.
            if (!IsLoggedIn)
                return;
            AddBusy(busyIndicatorStr);
            try
            {
                try
                {
                    IsMenuVisible = false;
                    // The server logout comes first; if it throws, navigation and the
                    // session-close tracking below are skipped, but local state is still cleared.
                    await SvcFactory.CreateMobilePlayerService().Logout();
                    Nav.NavigateHome();
                    MELNOVIK.Platform.IApplicationTrackingService appTrackService = DependencyService.Resolve<MELNOVIK.Platform.IApplicationTrackingService>();
                    AppEvent.Instance.Product = MELNOVIK.Indigo.Models.Constants.Product.SPORTS.ToString();
                    AppEvent.Instance.EventType = MELNOVIK.Indigo.Models.SPORTS.EVENTS.SESSION_CLOSE_BALANCE.ToString();
                    // The session-close event carries the push token and last closing balance only
                    // when those application properties exist and are non-empty.
                    if (Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Application.Current.Properties["Fcmtocken"].ToString()))
                    {
                        AppEvent.Instance.FCMId = Application.Current.Properties["Fcmtocken"].ToString();
                    }
                    if (Application.Current.Properties.ContainsKey("sessionclosebalance") && !string.IsNullOrEmpty(Application.Current.Properties["sessionclosebalance"].ToString()))
                    {
                        AppEvent.Instance.LastSessionCloseBalance = Application.Current.Properties["sessionclosebalance"].ToString();
                    }
                    appTrackService.registerAppEvent();
                    // The device country lookup is requested only when a push token exists and the
                    // event has no country yet.
                    if (Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Application.Current.Properties["Fcmtocken"].ToString()) && string.IsNullOrEmpty(AppEvent.Instance.Country))
                    {
                        MELNOVIK.Platform.IMoreDeviceInfo moreDeviceInfo = DependencyService.Resolve<MELNOVIK.Platform.IMoreDeviceInfo>();
                        moreDeviceInfo.GetDeviceCountryState();
                    }
                }
                catch (Exception ex)
                {
                    await _notify.HandleException(ex);
                }
            }            
            finally
            {
                // State is cleared before the busy label is removed, so commands re-enabled by
                // RemoveBusy already see IsLoggedIn as false.
                OnLoggedOut(typeLogout);
                RemoveBusy(busyIndicatorStr);
            }
            // The alert appears only when the string table has a non-empty PostLogoutMessage; the
            // call is not awaited.
            if (Strings.TryGetValue("PostLogoutMessage", out var message) && !string.IsNullOrEmpty(message))
            {
                Interact.DisplayAlert("Logged Out", message, "OK");
            }
        }

        /// <summary>
        /// Lets subclasses pass an automatic login result through the same dispatch as the
        /// interactive dialog.
        /// </summary>
        protected void PostAutoLogin(LoginDialogResult loginResult)
        {
            AfterLoginResult(loginResult);
        }

        public RelayCommand LoginCommand
        {
            get
            {
                return _loginCommand ?? (_loginCommand = new RelayCommand(LoginCommandExecute, LoginCommandCanExecute));
            }
        }
        private bool LoginCommandCanExecute()
        {
            // Login and register are the mirror of logout: offered only while logged out and not
            // busy.
            return !IsLoggedIn && !IsBusy;
        }
        private void LoginCommandExecute()
        {
            DoLogin();
        }
        public RelayCommand MessagesCommand
        {
            get
            {
                return _messagesCommand ?? (_messagesCommand = new RelayCommand(MessagesCommandExecute, MessagesCommandCanExecute));
            }
        }
        private bool MessagesCommandCanExecute()
        {
            return IsLoggedIn && !IsBusy;
        }
        private void MessagesCommandExecute()
        {
            Nav.NavigateMessages();
        }

        public RelayCommand RegisterCommand
        {
            get
            {
                return _registerCommand ?? (_registerCommand = new RelayCommand(RegisterCommandExecute, RegisterCommandCanExecute));
            }
        }
        private bool RegisterCommandCanExecute()
        {
            return !IsLoggedIn && !IsBusy;
        }
        /// <summary>
        /// The base DoRegister returns null or throws, so the automatic login below runs only when
        /// a subclass returns an account token.
        /// </summary>
        private async void RegisterCommandExecute()
        {
            var acct = await DoRegister();
            if (acct != null)
            {
                AddBusy("Logging in...");
                try
                {
                    var svc = SvcFactory.CreateMobilePlayerService();
                    try
                    {
                        // A successful AutoLogin response goes through the same OnLoggedIn path as
                        // an interactive login.
                        OnLoggedIn(await svc.AutoLogin(acct));
                    }
                    catch (ApiFaultException2 e)
                    {
                        // API faults show their message and stop; the return still passes through
                        // the finally block, which releases the busy label.
                        await Interact.DisplayAlert("Login Failed", e.ErrorMessage(), "OK");
                        return;
                    }
                    catch (TaskCanceledException)
                    {
                    }
                    catch (Exception x)
                    {
                        await _notify.HandleException(x);
                        return;
                    }
                }
                finally
                {
                    RemoveBusy("Logging in...");
                }
            }
        }

        /// <summary>
        /// Prepares the app before the first login: the geolocation service is told first, then the
        /// initializing dialog runs modally.
        /// </summary>
        public async Task AppStart()
        {
            Logger.Debug(Tag, "AppStart");
            _geoComplyService.AppStart();
            VmInitializing vmInit = new VmInitializing(_notify);
            await Nav.PushModal(ViewKey.Initializing, vmInit);
            try
            {
                // A false result from the dialog means initialization failed, and the app is
                // closed instead of reading settings.
                if (await vmInit.Execute(null))
                {
                    // set page level switch for Live feature
                    IsLiveFeatureEnabled = Settings.ConfigStore.GetValue("MobileService.App.EnableLive", true);

                    // set page level switch for Contests feature
                    IsContestFeatureEnabled = Settings.ConfigStore.GetValue("MobileService.App.EnableContests", false);
                    // Like the two switches above, this is read once at start-up and stays fixed
                    // for the session.
                    IsParlayCardsVisible = Settings.ConfigStore.GetValue("MobileService.App.IsParlayCardsVisible", false);
                    if (!await CheckSecurityStatus())
                    {
                        await Interact.DisplayAlert("Service Error",
                                                    Application.Current.Resources["SecurityCheckServiceErrorMessage"].ToString(), "OK");
                        // Closing is queued to the main thread, so this method keeps running and
                        // still starts the security check service.
                        Device.BeginInvokeOnMainThread(() => Platform.CloseApp());
                    }

                    // Periodic checks start only after initialization succeeds, using a ten-minute
                    // span.
                    _securityCheckService.Start(TimeSpan.FromMinutes(10));
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() => Platform.CloseApp());
                }
            }
            catch (Exception e)
            {
                // nothing to do. we'll get prompted to login again
            }
            finally
            {
                Nav.PopModal();
            }
            AfterInit();
        }

        /// <summary>
        /// Returns false only when the checker or the breach handling throws; a null result or
        /// BreachType.None counts as passing.
        /// </summary>
        public async Task<bool> CheckSecurityStatus()
        {
            try
            {
                var breach = _securityChecker.PerformSecurityChecks(null);
                if (breach != null && breach.Type != BreachType.None)
                {
                    // A detected breach shows its alert and closes the app, yet this method still
                    // returns true afterwards.
                    await DoDeviceSecurityBreach(breach);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Order matters: the suspend message goes out first, then the geolocation service pauses,
        /// then in-flight API requests are cancelled.
        /// </summary>
        public void AppSleep()
        {
            Logger.Debug(Tag, "AppSleep");
            Logger.Debug(Tag, "Sending AppSuspended");

            // this is sniffed by the security check service
            MELNOVIK.Services.Messaging.Send(this, MessageType.AppSuspended);
            _geoComplyService.AppSleep();
            // cancel any requests that are in-progress
            SvcFactory.CancelPendingRequests();
        }

        /// <summary>
        /// Mirrors AppSleep but cancels nothing; requests cancelled on sleep are not retried here.
        /// </summary>
        public void AppResume()
        {
            Logger.Debug(Tag, "AppResume");
            Logger.Debug(Tag, "Sending AppResumed");

            // this is sniffed by the security check service
            MELNOVIK.Services.Messaging.Send(this, MessageType.AppResumed);
            _geoComplyService.AppResume();
        }

        /// <summary>
        /// IsBusy is the other half of every command's CanExecute, so a busy change must re-query
        /// all four, just as an IsLoggedIn change does.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            LogoutCommand.RaiseCanExecuteChanged();
            LoginCommand.RaiseCanExecuteChanged();
            RegisterCommand.RaiseCanExecuteChanged();
            MessagesCommand.RaiseCanExecuteChanged();
        }
        // ** PRIVATE functions ********************************************* //

        private async void DoLogin()
        {
            var suggestion = Settings.LastUsedUserName;
            AddBusy("Logging in...");
            try
            {
                var vm = ViewModelFactory.CreateLoginViewModel(suggestion);
                await Nav.PushModal(ViewKey.Login, vm);
                LoginDialogResult loginResult;
                try
                {
                    loginResult = await vm.Execute();
                }
                finally
                {
                    // The dialog is popped before the result is handled, so any follow-up modal
                    // such as password expiry opens on a clean stack.
                    Nav.PopModal();
                }
                AfterLoginResult(loginResult);
            }
            catch (OperationCanceledException)
            {
                // nothing to do
            }
            finally
            {
                RemoveBusy("Logging in...");
            }
        }

        /// <summary>
        /// Routes each dialog outcome to its flow; a value not listed falls through the switch and
        /// does nothing.
        /// </summary>
        protected void AfterLoginResult(LoginDialogResult result)
        {
            switch (result.ModalResult)
            {
                case LoginDialogModalResult.LoggedIn:
                    OnLoggedIn(result.LoginResp);
                    break;
                case LoginDialogModalResult.PwdExpired:
                    DoPwdExpired(result.PwdExpiredArgs);
                    break;
                case LoginDialogModalResult.Register:
                    // Calls the command body directly, so its CanExecute condition is not checked
                    // on this path.
                    RegisterCommandExecute();
                    break;
                case LoginDialogModalResult.FindJalteria:
                    FindJalteRia();
                    break;
                case LoginDialogModalResult.RegisterWithOutJalteRia:
                    RegisterWithOutJalteRia();
                    break;
                case LoginDialogModalResult.EmailPage:
                    // The email page and new-password results share one handler; the flag tells
                    // them apart.
                    DoNewPwdExpired(result.NewPwdExpiredArgs, true);
                    break;
                case LoginDialogModalResult.NewPwdExpired:
                    DoNewPwdExpired(result.NewPwdExpiredArgs, false);
                    break;
                case LoginDialogModalResult.TwoFactorAuthentication:
                    DoTwoFactorAuthentication();
                    break;
                case LoginDialogModalResult.MultiFactorAuthentication:
                    DoMultiFactorAuthentication(UserNameFor2FA);
                    break;
            }
        }

        /// <summary>
        /// Copies the session into observable properties, saves the user name and account number,
        /// starts tracking, and calls the AfterLogin hook last.
        /// </summary>
        protected async void OnLoggedIn(LoginResp resp)
        {
            // Not awaited, so the rest of login proceeds without waiting for the geolocation
            // service.
            _geoComplyService.PlayerLogin(resp).ConfigureAwait(false);

            // Set first so the commands are re-queried before the remaining fields fill in.
            IsLoggedIn = true;
            IdPlayer = resp.Player.Id;
            AcctNum = resp.Player.AcctNum;
            UserName = resp.UserName;
            PlayerKycWelcomeViewed = resp.PlayerKycWelcomeViewed;
            ConsentUpgradeRequred = resp.ConsentUpgradeRequred;
            KYCVerified = resp.KycStatus == KycStatus.Verified;
            IsPlayerRegisterdFromCRM = resp.IsPlayerRegisterdFromCRM;
            // With an empty alias the name is built from first and last name, so "Ann" and "Lee"
            // give "Ann Lee"; a non-blank alias wins.
            PlayerName = string.IsNullOrWhiteSpace(resp.Player.Alias)
                          ? $"{resp.Player.FirstName} {resp.Player.LastName}"
                          : resp.Player.Alias;
            // Blank first or last names are stored as an empty string rather than null or
            // whitespace.
            PlayerFName = string.IsNullOrWhiteSpace(resp.Player.FirstName)
                          ? string.Empty
                          : resp.Player.FirstName;
            PlayerLName = string.IsNullOrWhiteSpace(resp.Player.LastName)
                          ? string.Empty
                          : resp.Player.LastName;

            AuthDelegateData = resp.AuthDelegateData;

            // Persisted after each setting, so the user name is saved even if saving the account
            // number fails.
            Settings.LastUsedUserName = resp.UserName;
            await Settings.Persist();
            Settings.LastUsedAccountNumber = resp.Player.AcctNum;
            await Settings.Persist();

            PlayerCurrency = resp.Currency;
            // The beacon licence is fetched only when the config flag is on; any failure is
            // written to the console and login carries on.
            var enableBeacon = Settings.ConfigStore.GetValue("MobileService.App.IsBeaconEnabled", false);
            if (enableBeacon)
            {
                try
                {
                    var licenseResponse = await SvcFactory.CreateMobileAppService().GetGeoComplyLicense();
                    _beaconService.licenseString = licenseResponse.License;
                    _beaconService.PlayerLogin(resp);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            _eventTracker?.LoggedIn(resp.UserName, resp.Currency.ExchangeRate, resp.Player.Id.ToString());

            MELNOVIK.Platform.IApplicationTrackingService appTrackService = DependencyService.Resolve<MELNOVIK.Platform.IApplicationTrackingService>();
            AppEvent.Instance.Product = MELNOVIK.Indigo.Models.Constants.Product.SPORTS.ToString();
            AppEvent.Instance.SportsLogin = "true";
            AppEvent.Instance.EventType = MELNOVIK.Indigo.Models.SPORTS.EVENTS.LOG_IN.ToString();
            if (Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Application.Current.Properties["Fcmtocken"].ToString()))
            {
                AppEvent.Instance.FCMId = Application.Current.Properties["Fcmtocken"].ToString();
            }

            // The tracking account name joins the front-end key and the player id: key "K" with id
            // 42 gives "K42".
            AppEvent.Instance.AccountName = AppEvent.Instance.AppFrontEndKey + resp.Player.Id.ToString();
            appTrackService.registerAppEvent();
            if (Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Application.Current.Properties["Fcmtocken"].ToString()) && string.IsNullOrEmpty(AppEvent.Instance.Country))
            {
                MELNOVIK.Platform.IMoreDeviceInfo moreDeviceInfo = DependencyService.Resolve<MELNOVIK.Platform.IMoreDeviceInfo>();
                moreDeviceInfo.GetDeviceCountryState();
            }

            Messaging.Send(this, MessageType.LoggedIn, resp);
            // Subscribed per login and removed in OnLoggedOut, so invalid-session messages are
            // handled only while a session exists.
            Messaging.Subscribe(this, MessageType.InvalidPlayerSession, OnInvalidPlayerSession);

            // The welcome toast needs both a recorded previous login start and
            // IsDefaultBetEnabled.
            if (resp.LastLoginStart.HasValue && IsDefaultBetEnabled)
            {
                Interact.Toast($"Welcome {PlayerName}",
                               $"Your account last logged in {resp.LastLoginStart.Value.ToFriendlyString()}.");
            }

            IsEmailVerfied = resp.EmailStatus == EmailStatus.Verified;
            // Any email status other than Verified adds a dismissible banner; its handler removes
            // the banner when dismissed.
            if (resp.EmailStatus != EmailStatus.Verified)
            {
                var message = new VmEmailStatusBannerMessage(resp.EmailStatus);
                message.DismissRequested += BannerMessage_DismissRequested;
                BannerMessages.Add(message);
            }

            if (EnableRateMyApp)
            {
                OnPostLoginForRateMyApp(); 
            }
            AfterLogin();
        }

        /// <summary>
        /// Reports the running app version to the analytics service after login; any exception is
        /// swallowed, so reporting never blocks login.
        /// </summary>
        protected async void OnPostLoginForRateMyApp()
        {
            try
            {
                //the user has just logged into the apps
                await SvcFactory.CreateAnalyticsService().PlayerAppVersion_Put(new ServiceModel.Analytics.PlayerAppVersion { AppVersion = Platform.AppVersion });
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Stores the account number as the last used user name and records the reset pin result in settings.
        /// </summary>
        public async Task SaveJalteRiaAccountnumber(string acctNum, string resetPinSuccess)
        {
            // An empty account number leaves LastUsedUserName alone, so the login suggestion is
            // unchanged.
            if (!string.IsNullOrEmpty(acctNum))
            {
                Settings.LastUsedUserName = acctNum;
                Settings.SuggestionWindowSuccess = "Success";
            }
            if (!string.IsNullOrEmpty(resetPinSuccess))
            {
                Settings.SuggestionWindowSuccess = "Success";
            }
            // ResetPinSuccess is overwritten on every call, so passing "" for both arguments only
            // clears the reset result and persists it.
            Settings.ResetPinSuccess = resetPinSuccess;
            await Settings.Persist();
        }

        /// <summary>
        /// Saves only when there is something to clear; because it is async void, callers such as
        /// OnNotAuthorized go on without waiting for the save.
        /// </summary>
        public async void RemoveResetPin()
        {
            if (!string.IsNullOrEmpty(Settings.ResetPinSuccess))
            {
                Settings.ResetPinSuccess = string.Empty;
                await Settings.Persist();
            }
        }

        /// <summary>
        /// Only these identity fields are reset; first and last name, currency and the KYC flags
        /// keep their values until the next login overwrites them.
        /// </summary>
        private void OnLoggedOut(string typeLogout = "logout")
        {
            IsLoggedIn = false;
            UserName = null;
            IdPlayer = 0;
            AcctNum = null;
            PlayerName = null;

            AuthDelegateData = null;

            _geoComplyService.PlayerLogout();
            _beaconService.PlayerLogout();

            // Each banner is unhooked before the list is cleared, so a cleared banner can no
            // longer call back into this object.
            foreach (var bannerMessage in BannerMessages)
            {
                bannerMessage.DismissRequested -= BannerMessage_DismissRequested;
            }
            BannerMessages.Clear();
            // LoggedOut is broadcast before the AfterLogout hook, and the invalid-session
            // subscription is dropped last.
            Messaging.Send(this, MessageType.LoggedOut);
            AfterLogout(typeLogout);
            Messaging.Unsubscribe(this, MessageType.InvalidPlayerSession);
        }

        /// <summary>
        /// Saves the user name and password rule before opening the change dialog, then feeds its
        /// result back into AfterLoginResult, so a successful change ends in OnLoggedIn.
        /// </summary>
        protected virtual async void DoPwdExpired(PwdExpiredEventArgs args)
        {
            AddBusy("Password expired");
            try
            {
                await StoreSettings(args);
                var vm = new VmPwdExpired(args.Password);
                await Nav.PushModal(ViewKey.PwdExpired, vm);
                LoginDialogResult loginResult;
                try
                {
                    loginResult = await vm.Execute();
                }
                finally
                {
                    Nav.PopModal();
                }
                AfterLoginResult(loginResult);
            }
            catch (OperationCanceledException)
            {
                // nothing to do
            }
            finally
            {
                RemoveBusy("Password expired");
            }
        }

        /// <summary>
        /// This handler and the two below have empty bodies, so these results do nothing unless a
        /// subclass overrides them.
        /// </summary>
        protected virtual async void DoNewPwdExpired(NewPwdExpiredEventArgs args, bool isEmailReq)
        {
        }
        protected virtual async void DoTwoFactorAuthentication()
        {
        }

        protected virtual async void DoMultiFactorAuthentication(string UserName)
        {
        }


        /// <summary>
        /// Marks the reset as successful and reopens login; DoLogin reads LastUsedUserName, so the
        /// name saved here becomes the suggestion when it is non-empty.
        /// </summary>
        public async Task SaveUserName(string defaultUserName)
        {
            await SaveJalteRiaAccountnumber(defaultUserName, "ResetSuccess");
            DoLogin();
        }

        protected async Task StoreSettings(PwdExpiredEventArgs args)
        {
            Settings.LastUsedUserName = args.UserName;
            Settings.PwdRule = args.PasswordRule;
            await Settings.Persist();
        }

        /// <summary>
        /// None and WorkflowA both return null, the latter after navigating to its registration
        /// screen; any other workflow value throws ArgumentOutOfRangeException.
        /// </summary>
        protected virtual async Task<LoginTokenData> DoRegister()
        {
            switch (Settings.RegistrationWorkflow)
            {
                case RegistrationWorkflowKey.None:
                    return null;
                case RegistrationWorkflowKey.WorkflowA:
                    Nav.NavigateRegisterWorkflowA();
                    return null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Runs after start-up whatever the outcome and opens login only when no session exists
        /// yet.
        /// </summary>
        protected virtual void AfterInit()
        {
            if (!IsLoggedIn)
            {
                DoLogin();
            }
        }

        protected virtual void FindJalteRia()
        {
        }

        protected virtual void RegisterWithOutJalteRia()
        {
        }


        protected virtual void AfterLogin()
        {
        }
        protected virtual void AfterLogout(string MeltedorEventName)
        {
        }

        /// <summary>
        /// Hides the dialog on the main thread, because the close message may arrive from another
        /// thread.
        /// </summary>
        private void OnCloseAction(object sender)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (IsRateMyAppVisable)
                {
                    IsRateMyAppVisable = false;
                }
            });
        }

        private void OnOpenRateMyApp(object sender)
        {
            IsRateMyAppVisable = true;
        }
        /// <summary>
        /// Goes through the logout command, and OnLogOutExecute returns at once if no one is logged
        /// in.
        /// </summary>
        private void OnIdleTimeout(object sender)
        {
            Logger.Debug(Tag, "OnIdleTimeout");
            LogoutCommand.Execute(null);
        }

        /// <summary>
        /// Clears the session locally without a server logout, reruns initialization, then reopens
        /// login on success or closes the app on failure.
        /// </summary>
        private async void OnNotAuthorized(object sender)
        {
            Nav.NavigateHome();

            OnLoggedOut();

            VmInitializing vmInit = new VmInitializing(_notify);
            await Nav.PushModal(ViewKey.Initializing, vmInit);
            bool ok;
            try
            {
                // Unlike AppStart there is no catch, so an exception from initialization leaves
                // this async void handler once the modal is popped.
                ok = await vmInit.Execute(null);
            }
            finally
            {
                Nav.PopModal();
            }
            if (ok)
            {
                RemoveResetPin();
                DoLogin();
            }
            else
            {
                Platform.CloseApp();
            }
        }

        /// <summary>
        /// Virtual so subclasses can change the reaction; the base goes home and clears local state
        /// without calling the server.
        /// </summary>
        protected virtual void OnInvalidPlayerSession(object sender)
        {
            Nav.NavigateHome();
            OnLoggedOut();
        }

        /// <summary>
        /// Any finished navigation hides the side menu.
        /// </summary>
        private void OnNavigationCompleted(object sender)
        {
            IsMenuVisible = false;
        }

        private async void OnDeviceSecurityBreach(object sender, DeviceSecurityBreach payload)
        {
            await DoDeviceSecurityBreach(payload);
        }

        /// <summary>
        /// BreachType.None returns without action; each known breach shows its alert and then
        /// closes the app, and an unknown type throws.
        /// </summary>
        private async Task DoDeviceSecurityBreach(DeviceSecurityBreach payload)
        {
            switch (payload.Type)
            {
                case BreachType.None:
                    return;
                case BreachType.Jailbroken:

                    await Interact.DisplayAlert(
                        "Security Problem",
                        "This application is not compatible with a jailbroken device.",
                        "OK"
                    );
                    break;
                case BreachType.Rooted:
                    await Interact.DisplayAlert(
                        "Security Problem",
                        "This application is not compatible with a rooted device.",
                        "OK"
                    );
                    break;
                case BreachType.DeveloperModeEnabled:
                    await Interact.DisplayAlert(
                        "Security Problem",
                        "This application cannot run with developer mode enabled.",
                        "OK"
                    );
                    break;
                case BreachType.DebuggerAttached:
                    await Interact.DisplayAlert(
                        "Security Problem",
                        "This application cannot run in a debugger.",
                        "OK"
                    );
                    break;
                case BreachType.RemoteControlInstalled:
                    await Interact.DisplayAlert(
                        "Security Problem",
                        "This application cannot run on a device that has a remote control application installed " + payload.MalwareAppName + " .",
                        "OK"
                    );
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(payload), payload, null);
            }
            Platform.CloseApp();
        }

        /// <summary>
        /// Downloads the public store page for the package, takes the first regex capture from the
        /// HTML and HTML-decodes it.
        /// </summary>
        private async Task<string> CheckAppExitsInAppStore(string packagename)
        {
            string url = "https://play.google.com/store/apps/details?id=" + packagename;
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            using (var httpClientHandler = new HttpClientHandler())
            using (var httpClient = new HttpClient(httpClientHandler))
            using (HttpResponseMessage responseMsg = 
                    await httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead))
            {
                // Only the reading and parsing are inside the try; an exception while sending
                // propagates to the caller.
                try
                {
                    if (responseMsg.IsSuccessStatusCode)
                    {
                        var sourceString = responseMsg.Content == null
                                           ? null
                                           : await responseMsg.Content.ReadAsStringAsync();

                        // If the pattern does not match, Groups[1] yields an empty string, so the
                        // result is "".
                        var appName = Regex.Match(sourceString, "<h1 class=\"AHFaub\" itemprop=\"name\"><span[^>]*>(.*?)<").Groups[1].ToString();

                        var sw = new StringWriter();
                        HttpUtility.HtmlDecode(appName, sw);
                        return sw.ToString();
                    }
                }
                catch (Exception ex)
                {
                    return "";
                }
            }
            // Reached when the status code is not a success, giving the same empty result as a
            // caught exception.
            return "";
        }
        /// <summary>
        /// Unhooks and removes the banner that asked to be dismissed; a sender that is not a
        /// VmBannerMessage is ignored.
        /// </summary>
        private void BannerMessage_DismissRequested(object sender, EventArgs e)
        {
            var message = sender as VmBannerMessage;
            if (message != null)
            {
                message.DismissRequested -= BannerMessage_DismissRequested;
                BannerMessages.Remove(message);
            }
        }

        /// <summary>
        /// Serializes the environment object to JSON with Json.NET, stores the text in
        /// SaveEnvrDetails and persists it.
        /// </summary>
        public async Task StoreEnvironmentSettings(Environment resp)
        {
            String val = JsonConvert.SerializeObject(resp);
            Settings.SaveEnvrDetails = val;
            await Settings.Persist();
        }
    }
}
