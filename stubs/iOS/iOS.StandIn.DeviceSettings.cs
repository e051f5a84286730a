// Stand-in for the phone itself: the settings of the iPhone that the iOS stand-in reports (what a real phone gets from
// its hardware, its system and the app's bundle). Not an iOS API. They start from environment variables, the same
// ones the Android stand-in reads:
//   MELNOVIK_DEVICE_DATA      the app's sandbox (Application.Properties, Documents, Library); default: a folder under
//                             the user's local application data
//   MELNOVIK_DEVICE_POSITION  "LAT,LON": location services on (unset: off)
//   MELNOVIK_DEVICE_LOCATION_PERMISSION  "0"/"false"/"off": the user denies the app location access (default: allows
//                             it when asked)
//   MELNOVIK_DEVICE_JAILBROKEN "1"/"true": the phone is jailbroken (Cydia installed: its cydia:// URLs open)
//   MELNOVIK_APP_PACKAGE, MELNOVIK_APP_VERSION  the bundle's CFBundleIdentifier and CFBundleShortVersionString
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace iOS.StandIn
{
    public static class DeviceSettings
    {
        static string dataDirectory = Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_DATA");

        /// <summary>The app's sandbox folder (iOS: the app's data container).</summary>
        public static string DataDirectory
        {
            get => string.IsNullOrEmpty(dataDirectory)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolderOption.Create), "MELNOVIK.Device", "ios-app")
                : dataDirectory;
            set => dataDirectory = value;
        }

        public static bool LocationServicesEnabled { get; set; } = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_POSITION"));

        /// <summary>What the user answers when the app asks for location access.</summary>
        public static bool LocationPermissionGranted { get; set; } = !IsFalse(Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_LOCATION_PERMISSION"));

        public static bool Jailbroken { get; set; } = IsTrue(Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_JAILBROKEN"));

        /// <summary>URL schemes that an installed app opens (Cydia's "cydia" on a jailbroken phone).</summary>
        public static List<string> InstalledUrlSchemes { get; } = new List<string>();

        public static string BundleIdentifier { get; set; } = Environment.GetEnvironmentVariable("MELNOVIK_APP_PACKAGE") ?? "com.melnovik.mobile";
        public static string BundleShortVersion { get; set; } = Environment.GetEnvironmentVariable("MELNOVIK_APP_VERSION") ?? "1.2.0";

        /// <summary>The device's identifier for this app's vendor (stays the same for the data folder).</summary>
        public static string IdentifierForVendor
        {
            get {
                var file = Path.Combine(DataDirectory, ".idfv");
                if (!File.Exists(file)) {
                    Directory.CreateDirectory(DataDirectory);
                    File.WriteAllText(file, Guid.NewGuid().ToString().ToUpperInvariant());
                }
                return File.ReadAllText(file).Trim();
            }
        }

        static bool IsTrue(string v) => v != null && (v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase)
            || v.Equals("yes", StringComparison.OrdinalIgnoreCase) || v.Equals("on", StringComparison.OrdinalIgnoreCase));

        static bool IsFalse(string v) => v != null && (v == "0" || v.Equals("false", StringComparison.OrdinalIgnoreCase)
            || v.Equals("no", StringComparison.OrdinalIgnoreCase) || v.Equals("off", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The process's main thread (not an iOS API: on a phone it is the thread the process starts on, and
    /// UIApplication.Main runs its run loop). Prepare makes the calling thread the main thread, drops what an earlier
    /// run (an earlier "process" in the same host) left in the main run loop, and puts on it the synchronization
    /// context that posts to that run loop, as Xamarin.iOS does for the UI thread.</summary>
    public static class MainThread
    {
        public static void Prepare()
        {
            Foundation.NSRunLoop.Main.BindToCurrentThread();
            SynchronizationContext.SetSynchronizationContext(new Foundation.NSRunLoopSynchronizationContext());
        }
    }
}
