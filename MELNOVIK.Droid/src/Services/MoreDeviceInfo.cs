using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Android.Content.PM;
using Android.OS;
using MELNOVIK.Indigo.Models;
using MELNOVIK.Platform;

namespace MELNOVIK.Droid
{
    /// <summary>
    /// Device data for the analytics events: an id of this app on this device, the date the app was installed,
    /// and the device's country (from its locale).
    /// </summary>
    public class MoreDeviceInfo : IMoreDeviceInfo
    {
        public string GetDeviceId()
        {
            var context = Android.App.Application.Context;
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Build.Fingerprint + "/" + context.PackageName));
                return BitConverter.ToString(hash, 0, 8).Replace("-", "").ToLowerInvariant();
            }
        }

        public string GetInstallationDate()
        {
            var context = Android.App.Application.Context;
            var info = context.PackageManager.GetPackageInfo(context.PackageName, PackageInfoFlags.None);
            return DateTimeOffset.FromUnixTimeMilliseconds(info.FirstInstallTime).UtcDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public void GetDeviceCountryState()
        {
            if (string.IsNullOrEmpty(AppEvent.Instance.Country))
            {
                try
                {
                    AppEvent.Instance.Country = new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName;
                }
                catch (ArgumentException)
                {
                    // A neutral culture names no country.
                }
            }
        }
    }
}
