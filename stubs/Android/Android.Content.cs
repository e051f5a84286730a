// Stand-in for the Android SDK's Android.Content namespace (Context, ContextWrapper, Intent, IntentFilter,
// BroadcastReceiver) and Android.Content.PM (PackageInfo, ConfigChanges, ScreenOrientation, LaunchMode, Permission)
// (no Android SDK can be had here). System services are the device's (location, Wi-Fi); broadcasts are delivered to
// the registered receivers on the main looper; an activity started with an Intent is recorded, as it would leave
// the app for another one.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string LocationService = "location";
        public const string WifiService = "wifi";

        static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        static readonly List<Intent> startedActivities = new List<Intent>();

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name) {
                case LocationService: return Android.Locations.LocationManager.System;
                case WifiService: return Android.Net.Wifi.WifiManager.System;
                default: return null;
            }
        }

        /// <summary>Registers the receiver for broadcasts matching the filter; returns the last sticky broadcast
        /// (there are none here).</summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers)
                receivers.Add((receiver, filter));
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receivers)
                receivers.RemoveAll(r => r.receiver == receiver);
        }

        /// <summary>Delivers the intent to every receiver whose filter has its action, on the main looper.</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> targets = new List<BroadcastReceiver>();
            lock (receivers)
                foreach (var (receiver, filter) in receivers)
                    if (filter.HasAction(intent.Action))
                        targets.Add(receiver);
            var handler = new Handler(Looper.MainLooper);
            foreach (var r in targets)
                handler.Post(() => r.OnReceive(this, intent));
        }

        /// <summary>Starts another activity: here it is only recorded (the app does not run other apps).</summary>
        public virtual void StartActivity(Intent intent)
        {
            lock (startedActivities)
                startedActivities.Add(intent);
        }

        /// <summary>The intents of the activities started so far (stand-in: what left the app).</summary>
        public static IReadOnlyList<Intent> StartedActivities
        {
            get {
                lock (startedActivities)
                    return startedActivities.ToArray();
            }
        }
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        Context baseContext;

        public ContextWrapper() { }
        public ContextWrapper(Context @base) { baseContext = @base; }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context BaseContext => baseContext;

        protected virtual void AttachBaseContext(Context @base)
        {
            if (baseContext != null)
                throw new InvalidOperationException("Base context already set");
            baseContext = @base;
        }

        internal void Attach(Context @base) => AttachBaseContext(@base);

        public override Context ApplicationContext => baseContext != null ? baseContext.ApplicationContext : base.ApplicationContext;

        public override Java.Lang.Object GetSystemService(string name) => baseContext != null ? baseContext.GetSystemService(name) : base.GetSystemService(name);
    }

    /// <summary>The system's base context of the app (Android's ContextImpl).</summary>
    sealed class ContextImpl : Context
    {
    }

    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public override string ToString() => Data == null ? Action : Action + " " + Data;
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
    }

    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();

        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }

        public void AddAction(string action) => actions.Add(action);

        public bool HasAction(string action) => actions.Contains(action);
    }

    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.Content.PM
{
    [Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public PackageInfo() { }
        protected PackageInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}
