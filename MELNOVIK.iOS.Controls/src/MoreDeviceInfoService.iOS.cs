using System;
using System.Collections.Generic;
using System.Linq;
using CoreLocation;
using Foundation;
using UIKit;
using Xamarin.Essentials;

namespace MELNOVIK.iOS.Controls
{
    /// <summary>
    /// The other half of the device-info service: the device's id (the identifier for this app's
    /// vendor), the install date (when the app's Documents folder was made), whether location
    /// services are on, and the country state found by GetDeviceCountryState.
    /// </summary>
    public partial class MoreDeviceInfoService
    {
        /// <summary>
        /// Where the device is and the state it is in, as the last GetDeviceCountryState found them.
        /// </summary>
        public class DeviceInfo
        {
            public Location Location { get; set; }
            public string UserState { get; set; }
        }

        bool DeviceLocationEnabled => CLLocationManager.LocationServicesEnabled;

        IEnumerable<Placemark> Placemarks { get; set; }

        /// <summary>
        /// Null until a location and its placemarks have been found.
        /// </summary>
        public DeviceInfo DeviceCountryState { get; private set; }

        public string GetDeviceId()
        {
            return UIDevice.CurrentDevice.IdentifierForVendor?.AsString();
        }

        /// <summary>
        /// The day the app was installed (its Documents folder was made), as yyyy-MM-dd; empty when it
        /// cannot be read.
        /// </summary>
        public string GetInstallationDate()
        {
            var documents = NSFileManager.DefaultManager.GetUrls(NSSearchPathDirectory.DocumentDirectory, NSSearchPathDomain.User).FirstOrDefault();
            var created = documents == null ? null : NSFileManager.DefaultManager.GetAttributes(documents.Path)?.CreationDate;
            return created == null ? string.Empty : ((DateTime)created).ToString("yyyy-MM-dd");
        }
    }

    static class PlacemarkExtensions
    {
        /// <summary>
        /// One part of the place the placemarks name, from the first placemark that has it: "state"
        /// (the administrative area), "country" (the country code) or "city" (the locality); the
        /// fallback when none has it.
        /// </summary>
        public static string FetchLocale(this IEnumerable<Placemark> placemarks, string fallback, string part)
        {
            Func<Placemark, string> select;
            switch (part)
            {
                case "state": select = p => p.AdminArea; break;
                case "country": select = p => p.CountryCode; break;
                case "city": select = p => p.Locality; break;
                default: throw new ArgumentException("Unknown part of a place: " + part, nameof(part));
            }
            return placemarks.Select(select).FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? fallback;
        }
    }
}
