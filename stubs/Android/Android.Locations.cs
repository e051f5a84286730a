// Stand-in for the Android SDK's Android.Locations namespace (Location, LocationManager, ILocationListener,
// LocationProvider, Availability) (no Android SDK can be had here). The GPS and network providers report the
// position given in the device settings (Android.StandIn.DeviceSettings); with no position set, location services
// are off and no provider is enabled. Updates are delivered on the requested looper, the first after 100 ms and
// then at the requested interval (at least one second), each a fresh fix.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2,
    }

    [Register("android/location/LocationListener", DoNotGenerateAcw = true)]
    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras);
    }

    [Register("android/location/LocationProvider", DoNotGenerateAcw = true)]
    public abstract class LocationProvider : Java.Lang.Object
    {
        public const string Gps = LocationManager.GpsProvider;
        public const string Network = LocationManager.NetworkProvider;
    }

    [Register("android/location/Location", DoNotGenerateAcw = true)]
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }

        public string Provider { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public float Accuracy { get; set; }
        /// <summary>
        /// Here HasAccuracy is true only when Accuracy is above zero, unlike Android, where setting
        /// any accuracy, including zero, makes it true.
        /// </summary>
        public bool HasAccuracy => Accuracy > 0;
        public float Speed { get; set; }
        public bool HasSpeed { get; set; }
        /// <summary>UTC time of the fix in milliseconds since 1970.</summary>
        public long Time { get; set; }
        /// <summary>Time of the fix on the elapsed-realtime clock (SystemClock.ElapsedRealtimeNanos).</summary>
        public long ElapsedRealtimeNanos { get; set; }
        public bool IsFromMockProvider { get; set; }
    }

    [Register("android/location/LocationManager", DoNotGenerateAcw = true)]
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        static LocationManager system;
        static readonly List<Request> requests = new List<Request>();

        sealed class Request
        {
            public string Provider;
            public ILocationListener Listener;
            public long Interval;
            public Handler Handler;
        }

        LocationManager() { }

        /// <summary>The system's location service (Context.GetSystemService(Context.LocationService)); a disposed
        /// wrapper is replaced, the registrations being the system's.</summary>
        internal static LocationManager System => system == null || system.Handle == IntPtr.Zero ? (system = new LocationManager()) : system;

        public bool IsProviderEnabled(string provider)
            => (provider == GpsProvider || provider == NetworkProvider) && Android.StandIn.DeviceSettings.Position != null;

        public Location GetLastKnownLocation(string provider) => IsProviderEnabled(provider) ? Fix(provider) : null;

        public void RequestLocationUpdates(string provider, long minTimeMs, float minDistanceM, ILocationListener listener)
            => RequestLocationUpdates(provider, minTimeMs, minDistanceM, listener, Looper.MyLooper() ?? Looper.MainLooper);

        /// <summary>
        /// This stub ignores minDistanceM and raises the interval to at least one second. It checks
        /// no location permission, where Android throws SecurityException without one, and it never
        /// calls OnProviderEnabled or OnProviderDisabled.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTimeMs, float minDistanceM, ILocationListener listener, Looper looper)
        {
            if (provider != GpsProvider && provider != NetworkProvider)
                throw new ArgumentException("provider doesn't exist: " + provider);
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));
            var request = new Request {
                Provider = provider,
                Listener = listener,
                Interval = Math.Max(1000, minTimeMs),
                Handler = new Handler(looper ?? Looper.MainLooper),
            };
            lock (requests) {
                requests.RemoveAll(r => r.Listener == listener && r.Provider == provider);
                requests.Add(request);
            }
            request.Handler.PostDelayed(() => Deliver(request), 100);
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (requests)
                requests.RemoveAll(r => r.Listener == listener);
        }

        void Deliver(Request request)
        {
            lock (requests)
                if (!requests.Contains(request))
                    return;
            if (IsProviderEnabled(request.Provider))
                request.Listener.OnLocationChanged(Fix(request.Provider));
            lock (requests)
                if (!requests.Contains(request))
                    return;
            request.Handler.PostDelayed(() => Deliver(request), request.Interval);
        }

        static Location Fix(string provider)
        {
            var p = Android.StandIn.DeviceSettings.Position.Value;
            return new Location(provider) {
                Latitude = p.Latitude,
                Longitude = p.Longitude,
                Accuracy = Android.StandIn.DeviceSettings.Accuracy,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ElapsedRealtimeNanos = SystemClock.ElapsedRealtimeNanos(),
            };
        }
    }
}
