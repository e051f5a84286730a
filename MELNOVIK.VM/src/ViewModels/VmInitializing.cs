using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using MELNOVIK.AppServices;
using MELNOVIK.Extensions;
using MELNOVIK.Model;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.App;
using MELNOVIK.Services;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels
{
    /// <summary>
    /// The start-up behind the Initializing page. In order: locate the mobile service (the saved
    /// environment's locator when one was chosen), point the service factory and the TLS pinning
    /// at it, AppInit with the version gate, AppAuthenticate with the double-hashed challenge,
    /// string resources and config settings, then the device security check with the malware list.
    /// Execute yields true when the app may go on, false when it must close (version refused,
    /// service refused the app, security check failed). When the service cannot be located or
    /// reached, the error is shown and the task stays pending, so the app stays on this page.
    /// </summary>
    public class VmInitializing : VmStgBase
    {
        private const string Tag = "VmInitializing";
        private const string InstallIdKey = "InstallID";
        private const string Initializing = "Initializing...";

        private readonly VmNotification _notify;
        private readonly ILogger _logger;
        private readonly IPlatform _platform;
        private readonly IApiServiceFactory _svcFactory;
        private readonly InteractionService _interact;
        private readonly SettingsService _settings;
        private readonly StringService _strings;
        private readonly ISecurityChecker _securityChecker;

        private readonly TaskCompletionSource<bool> _completion = new TaskCompletionSource<bool>();
        private TaskCompletionSource<bool> _updatePopup;

        private bool _isUpdateAppUIThemeSpecific;
        private bool _isForceUpdate;
        private RelayCommand _updateNowCommand;
        private RelayCommand _laterClickedCommand;
        private RelayCommand _closeAppUpdatePopupCommand;

        public VmInitializing(VmNotification notify)
        {
            _notify = notify;
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            _platform = SimpleIoc.Default.GetInstance<IPlatform>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _securityChecker = SimpleIoc.Default.GetInstance<ISecurityChecker>();
        }

        /// <summary>
        /// True while the theme's own update popup is shown (themes that set the resource
        /// IsUpdateAppUIThemeSpecific); otherwise the standard update alerts are used.
        /// </summary>
        public bool IsUpdateAppUIThemeSpecific
        {
            get { return _isUpdateAppUIThemeSpecific; }
            private set { Set(() => IsUpdateAppUIThemeSpecific, ref _isUpdateAppUIThemeSpecific, value); }
        }

        /// <summary>
        /// The popup is for a required update (no "later").
        /// </summary>
        public bool IsForceUpdate
        {
            get { return _isForceUpdate; }
            private set { Set(() => IsForceUpdate, ref _isForceUpdate, value); }
        }

        public RelayCommand UpdateNowCommand =>
            _updateNowCommand ?? (_updateNowCommand = new RelayCommand(() => _updatePopup?.TrySetResult(true)));

        public RelayCommand LaterClickedCommand =>
            _laterClickedCommand ?? (_laterClickedCommand = new RelayCommand(() => _updatePopup?.TrySetResult(false)));

        public RelayCommand CloseAppUpdatePopupCommand =>
            _closeAppUpdatePopupCommand ?? (_closeAppUpdatePopupCommand = new RelayCommand(() => _updatePopup?.TrySetResult(false)));

        /// <summary>
        /// Runs the start-up once. The environment, when given, is the one to locate through;
        /// null means the one saved in settings, or the default locator when none was saved.
        /// </summary>
        public Task<bool> Execute(Environment environment)
        {
            Run(environment);
            return _completion.Task;
        }

        private async void Run(Environment environment)
        {
            AddBusy(Initializing);
            try
            {
                // 1. Locate the service.
                LocateResp locateResp;
                try
                {
                    locateResp = await LocatorClient(environment ?? SavedEnvironment()).Locate();
                    var serviceUri = new Uri(locateResp.MobileServiceUrl);
                    ApiServiceFactory.ServiceBaseAddress = locateResp.MobileServiceUrl;
                    _platform.ServiceHostName = serviceUri.Host;
                    _platform.ServiceServerPublicKey = locateResp.ServerPublicKey;
                }
                catch (Exception e)
                {
                    _logger.Error(Tag, e);
                    await StayOnConnectionError();
                    return;
                }

                var appSvc = _svcFactory.CreateMobileAppService();

                // 2. AppInit and the version gate.
                var initResp = await appSvc.AppInit(NewAppInitArgs());
                if (!string.IsNullOrEmpty(initResp.NewInstallID))
                {
                    Application.Current.Properties[InstallIdKey] = initResp.NewInstallID;
                    await Application.Current.SavePropertiesAsync();
                }
                switch (initResp.AppSupportStatus)
                {
                    case AppSupportStatus.UpdAvail:
                        await OfferUpdate(initResp.AppUpdateUrl, false);
                        break;
                    case AppSupportStatus.UpdReq:
                    case AppSupportStatus.Unsupported:
                        await OfferUpdate(initResp.AppUpdateUrl, true);
                        _completion.TrySetResult(false);
                        return;
                }

                // 3. Authenticate the app.
                var authResp = await appSvc.AppAuthenticate(new AppAuthenticateArgs
                {
                    ChallengeResp = ChallengeResponse(initResp.ServerChallenge)
                });
                _settings.PwdRule = authResp.PwdRule;
                _settings.HistoryNumWeeks = authResp.HistoryNumWeeks;
                _settings.HistoryFirstDow = authResp.HistoryFirstDow;
                _settings.SetConfigStoreValues(authResp.ConfigSettings ?? new Dictionary<string, string>());

                // 4. Strings from the string store of this app.
                var strings = await appSvc.GetStringResources(new GetStringResourcesArgs
                {
                    Environment = _strings.StringStoreEnvironment,
                    Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                    Culture = CultureInfo.CurrentCulture.Name
                });
                _strings.SetStrings(strings ?? new Dictionary<string, string>());

                // 5. Device security, with the service's list of remote-control apps.
                var malwareList = await appSvc.GetMalwareList();
                DeviceSecurityBreach breach;
                try
                {
                    breach = _securityChecker.PerformSecurityChecks(malwareList);
                }
                catch (Exception e)
                {
                    _logger.Error(Tag, e);
                    await _interact.DisplayAlert("Service Error", Application.Current.Resources["SecurityCheckServiceErrorMessage"]?.ToString(), "OK");
                    _completion.TrySetResult(false);
                    return;
                }
                if (breach != null && breach.Type != BreachType.None)
                {
                    // VmMain shows the breach and closes the app; start-up goes no further.
                    Messaging.Send(this, MessageType.DeviceSecurityBreach, breach);
                    return;
                }

                _completion.TrySetResult(true);
            }
            catch (ApiFaultException2 e)
            {
                _logger.Error(Tag, e);
                // NotAuthorized here means the app itself was refused (e.g. a wrong challenge
                // response); passing it to the shared handler would only start this again.
                if (e.Reason == ApiFaultReason.NotAuthorized)
                    await _interact.DisplayAlert("Service Error", e.Message, "OK");
                else
                    await _notify.HandleException("Service Error", e);
                _completion.TrySetResult(false);
            }
            catch (Exception e)
            {
                // The service was located but cannot be reached or does not answer.
                _logger.Error(Tag, e);
                if (e is ServiceResponseException)
                    await _notify.HandleException(e);
                else
                    await ShowConnectionError();
                StayOnPage(e);
            }
            finally
            {
                RemoveBusy(Initializing);
            }
        }

        /// <summary>
        /// The environment chosen earlier (VmMain.StoreEnvironmentSettings), or null.
        /// </summary>
        private Environment SavedEnvironment()
        {
            var saved = _settings.SaveEnvrDetails;
            if (string.IsNullOrEmpty(saved))
                return null;
            try
            {
                var environment = JsonConvert.DeserializeObject<Environment>(saved);
                return string.IsNullOrEmpty(environment?.LocatorUrl) ? null : environment;
            }
            catch (JsonException e)
            {
                _logger.Error(Tag, e);
                return null;
            }
        }

        private static IMobileServiceLocatorClient LocatorClient(Environment environment)
        {
            return environment != null
                ? new MobileServiceLocator2Client(environment)
                : SimpleIoc.Default.GetInstance<IMobileServiceLocatorClient>();
        }

        private AppInitArgs NewAppInitArgs()
        {
            var props = Application.Current.Properties;
            var os = System.Environment.OSVersion;
            return new AppInitArgs
            {
                InstallID = props.ContainsKey(InstallIdKey) ? props[InstallIdKey] as string : null,
                AppPlatform = Device.RuntimePlatform == Device.Android ? AppPlatform.Android
                            : Device.RuntimePlatform == Device.iOS ? AppPlatform.iOS
                            : AppPlatform.Unknown,
                AppVer = _platform.AppVersion,
                OsName = Device.RuntimePlatform,
                OsNameLong = os.VersionString,
                OsMajorVer = os.Version.Major,
                OsMinorVer = os.Version.Minor,
            };
        }

        /// <summary>
        /// The "double hash" of the server challenge: SHA256(SHA256(challenge)).
        /// </summary>
        public static byte[] ChallengeResponse(byte[] serverChallenge)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(sha.ComputeHash(serverChallenge ?? new byte[0]));
            }
        }

        /// <summary>
        /// Offers the update through the theme's popup or the standard alert and opens the update
        /// address when accepted. An optional update only informs; the caller goes on.
        /// </summary>
        private async Task OfferUpdate(string updateUrl, bool required)
        {
            bool update;
            if (Application.Current.Resources.TryGetValue("IsUpdateAppUIThemeSpecific", out var themed) && themed is bool b && b)
            {
                _updatePopup = new TaskCompletionSource<bool>();
                IsForceUpdate = required;
                IsUpdateAppUIThemeSpecific = true;
                update = await _updatePopup.Task;
                IsUpdateAppUIThemeSpecific = false;
            }
            else
            {
                update = required
                    ? await _interact.QueryInstallRequiredUpdate()
                    : await _interact.QueryInstallOptionalUpdate();
            }
            if (update && !string.IsNullOrEmpty(updateUrl))
                Device.OpenUri(new Uri(updateUrl));
        }

        private Task ShowConnectionError()
        {
            return _interact.DisplayAlert(
                Application.Current.Resources["Network.ConnectionError"] as string,
                Application.Current.Resources["Network.ConnectionErrorDescription"] as string,
                "OK");
        }

        private async Task StayOnConnectionError()
        {
            await ShowConnectionError();
            StayOnPage(null);
        }

        /// <summary>
        /// Leaves Execute pending with the reason on the page.
        /// </summary>
        private void StayOnPage(Exception e)
        {
            AddBusy(Application.Current.Resources["Network.ConnectionErrorDescription"] as string
                    ?? e?.Message
                    ?? "Unable to connect to the service.");
        }
    }
}
