using System;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Foundation;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.AppsFlyer;
using MELNOVIK.iOS.Controls;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace MELNOVIK.iOS
{
    /// <summary>
    /// The base of the brands' iOS application delegates. FinishedLaunching starts Xamarin.Forms,
    /// lets OnLoadApplication register the platform services (the head's override adds its own
    /// after the base's), then creates and loads the brand's app and starts it. The services are
    /// registered as factories, so each is made when the shared code first resolves it: the log,
    /// the platform (app id and version, location, closing the app, TLS pinning), the device check,
    /// the service factory and the locator client in the container; the keyboard helper, device
    /// info and the no-op trackers through DependencyService.
    /// </summary>
    public class AppDelegateBase : FormsApplicationDelegate
    {
        /// <summary>
        /// The container the shared code resolves its services from.
        /// </summary>
        protected SimpleIoc Container => SimpleIoc.Default;

        public override bool FinishedLaunching(UIApplication app, NSDictionary options)
        {
            Forms.Init();
            OnLoadApplication();
            LoadApplication(CreateApplication());
            return base.FinishedLaunching(app, options);
        }

        protected virtual void OnLoadApplication()
        {
            var logger = new ConsoleLogger();
            var platform = new PlatformiOS();
            Container.Register<ILogger>(() => logger);
            Container.Register<IPlatform>(() => platform);
            Container.Register<ISecurityChecker>(() => new SecurityChecker());
            Container.Register<IApiServiceFactory>(() => new ApiServiceFactory());
            Container.Register<IMobileServiceLocatorClient>(() => new MobileServiceLocatorClient());

            // The HTTPS connections of the app are checked against the pinned hosts and keys that
            // the shared code gives the platform.
#pragma warning disable SYSLIB0014
            ServicePointManager.ServerCertificateValidationCallback = platform.ValidateServerCertificate;
#pragma warning restore SYSLIB0014

            DependencyService.Register<IKeyboardHelper, iOSKeyboardHelper>();
            DependencyService.Register<IMoreDeviceInfo, MoreDeviceInfoService>();
            DependencyService.Register<IApplicationTrackingService, NoopApplicationTrackingService>();
            DependencyService.Register<IEventTrackerService, NoopEventTrackerService>();
        }

        /// <summary>
        /// The brand's app. By the convention of the heads, the delegate of "Brand.iOS" runs the app
        /// "Brand.App" of the assembly "Brand".
        /// </summary>
        protected virtual Xamarin.Forms.Application CreateApplication()
        {
            var ns = GetType().Namespace ?? string.Empty;
            var brand = ns.EndsWith(".iOS", StringComparison.Ordinal) ? ns.Substring(0, ns.Length - ".iOS".Length) : ns;
            var type = Type.GetType(brand + ".App, " + brand, throwOnError: true);
            try
            {
                return (Xamarin.Forms.Application)Activator.CreateInstance(type);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
