// Stand-in for the Android SDK's Android.Content namespace (Context, ContextWrapper, Intent, IntentFilter,
// BroadcastReceiver) and Android.Content.PM (PackageManager, PackageInfo, PackageInfoFlags, ConfigChanges,
// ScreenOrientation, LaunchMode, Permission) and of Android.Manifest.Permission (no Android SDK can be had here).
// System services are the device's (location, Wi-Fi); broadcasts are delivered to the registered receivers on the
// main looper; an activity started with an Intent is recorded, as it would leave the app for another one. The
// package manager knows the app itself and the other packages the device settings say are installed; the app holds
// every permission it asks for except the location permission when the device settings deny it, and not the
// notification permission (Android 13 asks for it at run time, and the app never asks).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string LocationService = "location";
        public const string WifiService = "wifi";
        public const string InputMethodService = "input_method";

        static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        static readonly List<Intent> startedActivities = new List<Intent>();

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context ApplicationContext => Android.App.Application.Context;

        /// <summary>The app's package name (the manifest's package; here the device settings').</summary>
        public virtual string PackageName => Android.StandIn.DeviceSettings.AppPackageName;

        public virtual Android.Content.PM.PackageManager PackageManager => Android.Content.PM.PackageManager.System;

        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission)
            => permission == Android.Manifest.Permission.PostNotifications
                || ((permission == Android.Manifest.Permission.AccessFineLocation || permission == Android.Manifest.Permission.AccessCoarseLocation)
                    && !Android.StandIn.DeviceSettings.LocationPermissionGranted)
                ? Android.Content.PM.Permission.Denied : Android.Content.PM.Permission.Granted;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name) {
                case LocationService: return Android.Locations.LocationManager.System;
                case WifiService: return Android.Net.Wifi.WifiManager.System;
                case InputMethodService: return Android.Views.InputMethods.InputMethodManager.System;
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

        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public long LongVersionCode { get; set; }
        /// <summary>Milliseconds since 1970 (UTC) when the package was first installed.</summary>
        public long FirstInstallTime { get; set; }
    }

    [Flags]
    public enum PackageInfoFlags
    {
        None = 0,
        Activities = 0x1,
        MetaData = 0x80,
    }

    /// <summary>The packages installed on the device: the app (its package name and version from the device
    /// settings) and the other packages the settings list.</summary>
    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        static PackageManager system;
        static readonly long bootTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        PackageManager() { }

        internal static PackageManager System => system == null || system.Handle == IntPtr.Zero ? (system = new PackageManager()) : system;

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
            => GetInstalledPackages(flags).FirstOrDefault(p => p.PackageName == packageName)
                ?? throw new NameNotFoundException(packageName);

        public IList<PackageInfo> GetInstalledPackages(PackageInfoFlags flags)
        {
            var list = new List<PackageInfo> {
                new PackageInfo {
                    PackageName = Android.StandIn.DeviceSettings.AppPackageName,
                    VersionName = Android.StandIn.DeviceSettings.AppVersionName,
                    LongVersionCode = Android.StandIn.DeviceSettings.AppVersionCode,
                    FirstInstallTime = bootTime,
                },
            };
            foreach (var name in Android.StandIn.DeviceSettings.InstalledPackages)
                if (list.All(p => p.PackageName != name))
                    list.Add(new PackageInfo { PackageName = name, VersionName = "1.0", LongVersionCode = 1, FirstInstallTime = bootTime });
            return list;
        }

        [Register("android/content/pm/PackageManager$NameNotFoundException", DoNotGenerateAcw = true)]
        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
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

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Internet = "android.permission.INTERNET";
            /// <summary>Asked for at run time from Android 13 on; never granted here (the app does not ask).</summary>
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
        }
    }
}
