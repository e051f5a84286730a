/*
 * Android launch activity for the app: it registers platform services in the IoC container, points
 * Forms resource lookup at this project's generated resource classes, and then loads the shared
 * Forms App.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Droid;
using MELNOVIK.Platform;
using MELNOVIK.AppsFlyer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Landetia.Droid
{
    [Activity( Label = "@string/application_name",
               Icon = "@mipmap/ic_launcher",
               Theme = "@style/MainTheme",
               ScreenOrientation = ScreenOrientation.Portrait,
               ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize )]
    public class MainActivity : MELNOVIK.Droid.MainActivity
    {
        /// <summary>
        /// A static constructor runs once, before the type is first used, so these registrations
        /// are in place before OnCreate runs.
        /// </summary>
        static MainActivity()
        {
            SimpleIoc.Default.Register<ISecurityChecker, SecurityChecker>();
            // These two registrations pass factories, so each service is built by its lambda
            // rather than by constructor lookup.
            SimpleIoc.Default.Register<IBeaconService>( () => { return new NoopBeaconService(); } );
            SimpleIoc.Default.Register<IGeoComplyService>( () => { return new MELNOVIK.ValneRia.Droid.GeoComplyDroidService( new LogcatLogger() ); } );
        }

        protected override void OnCreate( Bundle bundle )
        {
            base.OnCreate( bundle );
            ResourceManager.DrawableClass = typeof(Resource.Drawable);
            ResourceManager.ResourceClass = typeof(Resource.Id);
            // Registered before LoadApplication so the tracker is already available when the App
            // is created.
            DependencyService.Register<IEventTrackerService, NoopEventTrackerService>();

            LoadApplication( new App() );
        }
    }
}
