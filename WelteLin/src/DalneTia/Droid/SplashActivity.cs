/*
 * Launcher splash activity: each time it resumes, it starts the main activity from a background
 * task, and NoHistory keeps the splash off the back stack so Back never returns to it.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace DalneTia.Droid;

[Activity(Theme = "@style/MainTheme.CustomSplash", MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]
public class SplashActivity : MELNOVIK.Droid.SplashActivity
{
    protected override void OnResume()
    {
        base.OnResume();
        Task startupWork = new Task(() =>
        {
            StartActivity(typeof(WelteLin.MainActivity));
        });
        startupWork.Start();
    }
}
