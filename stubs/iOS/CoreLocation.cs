// Stand-in for Xamarin.iOS's CoreLocation namespace as far as the app asks it: whether location services are on and
// the app's authorization, and asking the user for it. The answers come from the device settings: location
// services are on when the device has a position; the user allows or denies when asked, once.
using System;

namespace CoreLocation
{
    public enum CLAuthorizationStatus
    {
        NotDetermined = 0,
        Restricted = 1,
        Denied = 2,
        AuthorizedAlways = 3,
        AuthorizedWhenInUse = 4,
    }

    public class CLAuthorizationChangedEventArgs : EventArgs
    {
        public CLAuthorizationChangedEventArgs(CLAuthorizationStatus status) { Status = status; }

        public CLAuthorizationStatus Status { get; }
    }

    public class CLLocationManager : Foundation.NSObject
    {
        static CLAuthorizationStatus status = CLAuthorizationStatus.NotDetermined;

        public static bool LocationServicesEnabled => iOS.StandIn.DeviceSettings.LocationServicesEnabled;

        /// <summary>The app's authorization: not determined until the app asks, then the user's answer.</summary>
        public static CLAuthorizationStatus Status => status;

        /// <summary>Sent on the main thread after the delegate is set and whenever the authorization changes.</summary>
        public event EventHandler<CLAuthorizationChangedEventArgs> AuthorizationChanged;

        /// <summary>Asks the user (only while not determined); the answer arrives through AuthorizationChanged.</summary>
        public void RequestWhenInUseAuthorization()
        {
            if (status == CLAuthorizationStatus.NotDetermined)
                status = iOS.StandIn.DeviceSettings.LocationPermissionGranted ? CLAuthorizationStatus.AuthorizedWhenInUse : CLAuthorizationStatus.Denied;
            BeginInvokeOnMainThread(() => AuthorizationChanged?.Invoke(this, new CLAuthorizationChangedEventArgs(status)));
        }
    }
}
