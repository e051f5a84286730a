// Stand-in for the phone itself: the settings of the device that the Android stand-in reports (what a real phone
// gets from its hardware and system image). Not an Android API. They start from environment variables; the device
// program (stubs/Device) sets them from its command line.
//   MELNOVIK_DEVICE_DATA      the app's data folder (Application.Properties, files); default: a folder per app under
//                             the user's local application data
//   MELNOVIK_DEVICE_POSITION  "LAT,LON" or "LAT,LON,ACCURACY_M": where the location providers put the device;
//                             unset = location services off (no provider enabled)
//   MELNOVIK_DEVICE_ROOTED    "1"/"true": the system image is rooted (Build.Tags = "test-keys")
//   MELNOVIK_DEVICE_WIFI      "0"/"false"/"off": Wi-Fi is turned off (default on, with no networks in range)
//   MELNOVIK_DEVICE_PACKAGES  other installed packages, comma-separated package names (default none)
//   MELNOVIK_DEVICE_LOCATION_PERMISSION  "0"/"false"/"off": the app's location permission is denied (default granted)
//   MELNOVIK_APP_PACKAGE, MELNOVIK_APP_VERSION  the installed app's package name and version name (its manifest's)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Android.StandIn
{
    public static class DeviceSettings
    {
        static string dataDirectory = Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_DATA");

        /// <summary>The app's data folder (Android: /data/data/PACKAGE).</summary>
        public static string DataDirectory
        {
            get => string.IsNullOrEmpty(dataDirectory)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolderOption.Create), "MELNOVIK.Device", "app")
                : dataDirectory;
            set => dataDirectory = value;
        }

        /// <summary>Latitude and longitude of the device in degrees; null when location services are off.</summary>
        public static (double Latitude, double Longitude)? Position { get; set; }

        /// <summary>Accuracy radius of the reported fixes, in metres.</summary>
        public static float Accuracy { get; set; } = 10;

        public static bool Rooted { get; set; } = IsTrue(Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_ROOTED"));

        public static bool WifiEnabled { get; set; } = !IsFalse(Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_WIFI"));

        /// <summary>The other packages installed on the device (package names), as the package manager lists them.</summary>
        public static List<string> InstalledPackages { get; } = new List<string>(
            (Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_PACKAGES") ?? "")
                .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));

        public static bool LocationPermissionGranted { get; set; } = !IsFalse(Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_LOCATION_PERMISSION"));

        /// <summary>The installed app's package name and version (AndroidManifest.xml package, versionName,
        /// versionCode).</summary>
        public static string AppPackageName { get; set; } = Environment.GetEnvironmentVariable("MELNOVIK_APP_PACKAGE") ?? "com.melnovik.mobile";
        public static string AppVersionName { get; set; } = Environment.GetEnvironmentVariable("MELNOVIK_APP_VERSION") ?? "1.2.0";
        public static long AppVersionCode { get; set; } = 1;

        static DeviceSettings()
        {
            var p = Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_POSITION");
            if (!string.IsNullOrEmpty(p))
                SetPosition(p);
        }

        /// <summary>Sets the position from "LAT,LON" or "LAT,LON,ACCURACY"; "off" or empty turns location off.</summary>
        public static void SetPosition(string text)
        {
            if (string.IsNullOrWhiteSpace(text) || text.Trim().Equals("off", StringComparison.OrdinalIgnoreCase)) {
                Position = null;
                return;
            }
            var parts = text.Split(',');
            if (parts.Length < 2 || parts.Length > 3)
                throw new FormatException("A position is LAT,LON or LAT,LON,ACCURACY: " + text);
            var lat = double.Parse(parts[0].Trim(), CultureInfo.InvariantCulture);
            var lon = double.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
            if (lat < -90 || lat > 90 || lon < -180 || lon > 180)
                throw new FormatException("Latitude or longitude out of range: " + text);
            Position = (lat, lon);
            if (parts.Length == 3)
                Accuracy = float.Parse(parts[2].Trim(), CultureInfo.InvariantCulture);
        }

        static bool IsTrue(string v) => v != null && (v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase)
            || v.Equals("yes", StringComparison.OrdinalIgnoreCase) || v.Equals("on", StringComparison.OrdinalIgnoreCase));

        static bool IsFalse(string v) => v != null && (v == "0" || v.Equals("false", StringComparison.OrdinalIgnoreCase)
            || v.Equals("no", StringComparison.OrdinalIgnoreCase) || v.Equals("off", StringComparison.OrdinalIgnoreCase));
    }
}
