// Stand-in for the Android SDK's Android.Net namespace (Uri, WifiState) and Android.Net.Wifi (WifiManager, WifiInfo,
// ScanResult) (no Android SDK can be had here). The device's Wi-Fi is on or off as its settings say and has no
// network in range: a scan finds nothing and announces its (empty) results with a broadcast.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Net
{
    public enum WifiState
    {
        Disabling = 0,
        Disabled = 1,
        Enabling = 2,
        Enabled = 3,
        Unknown = 4,
    }

    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public sealed class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.Net.Wifi
{
    [Register("android/net/wifi/WifiManager", DoNotGenerateAcw = true)]
    public class WifiManager : Java.Lang.Object
    {
        public const string ScanResultsAvailableAction = "android.net.wifi.SCAN_RESULTS";

        static WifiManager system;

        WifiManager() { }

        /// <summary>The system's Wi-Fi service (Context.GetSystemService(Context.WifiService)).</summary>
        internal static WifiManager System => system == null || system.Handle == IntPtr.Zero ? (system = new WifiManager()) : system;

        public WifiState WifiState => Android.StandIn.DeviceSettings.WifiEnabled ? WifiState.Enabled : WifiState.Disabled;

        public bool IsWifiEnabled => WifiState == WifiState.Enabled;

        /// <summary>The current connection: none, so no BSSID.</summary>
        public WifiInfo ConnectionInfo => new WifiInfo(null);

        public IList<ScanResult> ScanResults => new List<ScanResult>();

        public bool StartScan()
        {
            if (!IsWifiEnabled)
                return false;
            Android.App.Application.Context.SendBroadcast(new Intent(ScanResultsAvailableAction));
            return true;
        }
    }

    [Register("android/net/wifi/WifiInfo", DoNotGenerateAcw = true)]
    public class WifiInfo : Java.Lang.Object
    {
        internal WifiInfo(string bssid) { BSSID = bssid; }

        public string BSSID { get; }
    }

    [Register("android/net/wifi/ScanResult", DoNotGenerateAcw = true)]
    public class ScanResult : Java.Lang.Object
    {
        public ScanResult(string bssid, string ssid)
        {
            Bssid = bssid;
            Ssid = ssid;
        }

        public string Bssid { get; }
        public string Ssid { get; }
    }
}
