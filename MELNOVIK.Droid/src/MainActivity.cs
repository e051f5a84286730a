using Android.OS;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Platform;
using MELNOVIK.Platform.Toast.Interfaces;
using MELNOVIK.Services;
using Plugin.CurrentActivity;
using System.Net;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MELNOVIK.Droid
{
    /// <summary>
    /// The base of the brands' launcher activities (Belvinia.Droid, Bald.Droid, Ramp.Droid, Landetia.Droid). OnCreate starts Xamarin.Forms and the
    /// libraries that track the current activity, then registers the platform services that the shared code
    /// resolves and nothing else registers; the head's OnCreate then does its own registrations and LoadApplication.
    /// The head's static constructor registers ISecurityChecker, IGeoComplyService and IBeaconService.
    /// </summary>
    public class MainActivity : FormsAppCompatActivity
    {
        IdleTimeoutService _idleTimeout;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Forms.Init(this, bundle);
            CrossCurrentActivity.Current.Init(this, bundle);
            Xamarin.Essentials.Platform.Init(this, bundle);

            RegisterServices();
        }

        /// <summary>
        /// The idle timer that the shared App registers is created once the head has loaded the app and before
        /// the app starts, so it sees the login; Android reports each touch and key to OnUserInteraction.
        /// </summary>
        protected override void OnStart()
        {
            _idleTimeout = SimpleIoc.Default.GetInstance<IdleTimeoutService>();
            base.OnStart();
        }

        public override void OnUserInteraction()
        {
            base.OnUserInteraction();
            _idleTimeout?.UserActivityDetected();
        }

        /// <summary>
        /// Registers once per process: a re-created activity finds the services in place. The platform's
        /// certificate check becomes the process's, so every HTTP client of the app pins the hosts it is given.
        /// </summary>
        protected virtual void RegisterServices()
        {
            if (!SimpleIoc.Default.IsRegistered<ILogger>())
                SimpleIoc.Default.Register<ILogger>(() => new LogcatLogger());
            if (!SimpleIoc.Default.IsRegistered<IPlatform>())
            {
                var platform = new AndroidPlatform(ApplicationContext);
                SimpleIoc.Default.Register<IPlatform>(() => platform);
                ServicePointManager.ServerCertificateValidationCallback = platform.ValidateServerCertificate;
            }
            if (!SimpleIoc.Default.IsRegistered<IApiServiceFactory>())
                SimpleIoc.Default.Register<IApiServiceFactory, ApiServiceFactory>();
            if (!SimpleIoc.Default.IsRegistered<IMobileServiceLocatorClient>())
                SimpleIoc.Default.Register<IMobileServiceLocatorClient, MobileServiceLocatorClient>();

            DependencyService.Register<IMoreDeviceInfo, MoreDeviceInfo>();
            DependencyService.Register<IKeyboardHelper, KeyboardHelper>();
            DependencyService.Register<IAppRating, AppRating>();
            DependencyService.Register<IApplicationTrackingService, NoopApplicationTrackingService>();
            DependencyService.Register<IToastNotificator, ToastNotificator>();
        }
    }
}
