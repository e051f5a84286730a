/*
 * Boots the Android app: a static constructor fills the SimpleIoc container with platform
 * services, then OnCreate runs the base setup, points the resource manager at this app's generated
 * resource classes, registers the event tracker, starts AppsFlyer with debug logging and an
 * install-conversion listener, and finally loads the shared Forms App.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Belvinia.Droid
{
    using Android.App;
    using Android.OS;
    using Android.Content.PM;

    using GalaSoft.MvvmLight.Ioc;

    using MELNOVIK.Platform;
    using MELNOVIK.ValneRia.Droid;
    using MELNOVIK.AppsFlyer;

    [Activity(

        Label = "@string/application_name",
        Icon = "@mipmap/ic_launcher",
        Theme = "@style/MainTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize
    )]
    public class MainActivity : MELNOVIK.Droid.MainActivity
    {
        
        /// <summary>
        /// Runs once, before the first instance is created, so these registrations exist before
        /// base OnCreate or App can resolve them.
        /// </summary>
        static MainActivity()
        {
            SimpleIoc.Default.Register<ISecurityChecker, SecurityChecker>();
            SimpleIoc.Default.Register<IGeoComplyService>(
                () => new GeoComplyDroidService(new LogcatLogger())
            );
            SimpleIoc.Default.Register<IBeaconService>(
                () => new NoopBeaconService()
            );

        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            ResourceManager.DrawableClass = typeof(Resource.Drawable);
            ResourceManager.ResourceClass = typeof(Resource.Id);

            DependencyService.Register<MELNOVIK.AppsFlyer.IEventTrackerService, MELNOVIK.AppsFlyer.AppsFlyerBelviniaService>();
            Com.Appsflyer.AppsFlyerLib.Instance.SetDebugLog(true);

            Com.Appsflyer.AppsFlyerLib.Instance.Start(this.Application, "YOUR_APPSFLYER_DEV_KEY");

            //Tracking install attribution.
            Com.Appsflyer.AppsFlyerLib.Instance.RegisterConversionListener(this, new MELNOVIK.AppsFlyer.AppsFlyerConversionDelegate(ApplicationContext));

            // Comes last so the resource classes and tracker are set before shared code starts.
            LoadApplication(new App());
        }
    }
}
