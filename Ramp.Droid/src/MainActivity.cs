/*
 * Android launch activity that registers platform service implementations in the shared IoC
 * container, then points resource lookups at this app's generated classes and starts the Forms
 * app.
 */
using Android.App;
using Android.Content.PM;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using MELNOVIK.Droid;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using MELNOVIK.AppsFlyer;
using MELNOVIK.ValneRia.Droid;

namespace Ramp.Droid
{
    [Activity(Label = "@string/application_name", Icon = "@mipmap/ic_launcher", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : MELNOVIK.Droid.MainActivity
    {
        /// <summary>
        /// The static constructor runs once, before the first instance exists, so these
        /// registrations are in place before any OnCreate.
        /// </summary>
        static MainActivity() {
            SimpleIoc.Default.Register<ISecurityChecker, SecurityChecker>();
            // Factory registrations defer construction until the service is resolved.
            SimpleIoc.Default.Register<IBeaconService>(() => {
                return new NoopBeaconService();
            });
            SimpleIoc.Default.Register<IGeoComplyService>(() => {
                return new GeoComplyDroidService(new LogcatLogger());
            });
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            ResourceManager.DrawableClass = typeof(Resource.Drawable);
            ResourceManager.ResourceClass = typeof(Resource.Id);

            // Registered before LoadApplication so the App created below can resolve the tracker.
            DependencyService.Register<IEventTrackerService, NoopEventTrackerService>();

            LoadApplication(new App());
        }
    }
}
