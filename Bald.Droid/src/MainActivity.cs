/*
 * Android entry activity: its static constructor registers this app's security, geolocation and
 * no-op beacon services in the MvvmLight container, and each creation points the shared resource
 * manager at this app's generated resource classes, registers a no-op event tracker, then starts
 * the Forms app.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.ValneRia.Droid;
using MELNOVIK.Platform;
using MELNOVIK.AppsFlyer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Bald.Droid
{
	/// <summary>
	/// Listing orientation and screen-size changes means Android won't recreate the activity on
	/// rotation.
	/// </summary>
	[Activity (Label = "@string/application_name", Icon = "@mipmap/ic_launcher", Theme = "@style/MainTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : MELNOVIK.Droid.MainActivity
	{
		/// <summary>
		/// Runs once, before the type is first used, so registrations exist before OnCreate.
		/// </summary>
		static MainActivity()
		{
			SimpleIoc.Default.Register<ISecurityChecker, SecurityChecker>();
			SimpleIoc.Default.Register<IGeoComplyService>(() => new GeoComplyDroidService(new LogcatLogger()));
			SimpleIoc.Default.Register<IBeaconService>(() => new NoopBeaconService());
		}

		protected override void OnCreate(Bundle bundle)
		{	
			base.OnCreate(bundle);
			ResourceManager.DrawableClass = typeof(Resource.Drawable);
			ResourceManager.ResourceClass = typeof(Resource.Id);
			// Done before LoadApplication so the app can resolve the tracker.
			DependencyService.Register<IEventTrackerService, MELNOVIK.AppsFlyer.NoopEventTrackerService>();
			LoadApplication(new App ());
		}
	}
}
