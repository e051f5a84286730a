// Stand-in for the Android part of Xamarin.Essentials' Platform class (Init, CurrentActivity, AppContext), which
// only the monoandroid build of the package holds (the netstandard build that runs here has no Platform class).
// As there, Init registers for the application's activity lifecycle callbacks.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        static readonly Tracker tracker = new Tracker();

        public static Activity CurrentActivity => tracker.Current;

        public static Context AppContext => Application.Context;

        public static void Init(Application application) => tracker.Attach(application);

        public static void Init(Activity activity, Bundle bundle)
        {
            tracker.Attach(activity.Application);
            tracker.Current = activity;
        }

        sealed class Tracker : Java.Lang.Object, Application.IActivityLifecycleCallbacks
        {
            WeakReference<Activity> current;
            Application application;

            public Activity Current
            {
                get => current != null && current.TryGetTarget(out var a) ? a : null;
                set => current = value == null ? null : new WeakReference<Activity>(value);
            }

            public void Attach(Application app)
            {
                if (application == app)
                    return;
                application?.UnregisterActivityLifecycleCallbacks(this);
                application = app;
                app.RegisterActivityLifecycleCallbacks(this);
            }

            public void OnActivityCreated(Activity a, Bundle savedInstanceState) => Current = a;
            public void OnActivityResumed(Activity a) => Current = a;
            public void OnActivityStarted(Activity a) { }
            public void OnActivityPaused(Activity a) { }
            public void OnActivityStopped(Activity a) { }
            public void OnActivitySaveInstanceState(Activity a, Bundle outState) { }
            public void OnActivityDestroyed(Activity a)
            {
                if (Current == a)
                    Current = null;
            }
        }
    }
}
