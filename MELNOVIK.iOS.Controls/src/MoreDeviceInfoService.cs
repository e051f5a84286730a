/*
 * Part of the iOS IMoreDeviceInfo implementation. When location is enabled, it reads the device
 * position, reverse-geocodes it into placemarks, and stores the location with a state taken from
 * those placemarks in DeviceCountryState.
 */
using System;
using MELNOVIK.Controls;
using MELNOVIK.iOS;
using MELNOVIK.Platform;
using Xamarin.Forms;

using Xamarin.Essentials;

namespace MELNOVIK.iOS.Controls
{
    public partial class MoreDeviceInfoService : IMoreDeviceInfo
    {
        bool locationtry = false;

        /// <summary>
        /// async void returns at the first await, so callers cannot wait for the result. Any
        /// exception, or a null location or null placemarks, leaves DeviceCountryState unchanged.
        /// </summary>
        public async void GetDeviceCountryState()
        {
            try
            {
                if (DeviceLocationEnabled)
                {
                    Location deviceLocation = null;

                    // Best accuracy with a two-minute timeout.
                    deviceLocation = await Xamarin.Essentials.Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Best, TimeSpan.FromMinutes(2)));                

                    if (deviceLocation != null)
                    {
                        Placemarks = await Geocoding.GetPlacemarksAsync(deviceLocation.Latitude, deviceLocation.Longitude);

                        if (Placemarks != null)
                            DeviceCountryState = new DeviceInfo { Location = deviceLocation, UserState = Placemarks.FetchLocale("1A", "state") };
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
