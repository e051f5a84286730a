/*
 * Supplies location fixes on Android by racing the platform's GPS and network providers and
 * turning the winning Android Location into a LocationFix. GetInitialFix first tries a cached
 * last-known location no older than maxAge, and otherwise falls through to the same live race that
 * GetFix runs. Each race starts a GpsListener and/or a NetworkListener, awaits whichever task
 * completes first with a non-null fix, then cancels both. Each listener serves one run at a time,
 * guards its state with its own lock, and ends a run with a fix, with null after a 60-second
 * timeout, or as canceled, unregistering from the shared LocationManager in every case.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Locations;
using Android.Net.Wifi;
using WifiState = Android.Net.WifiState;
using Android.OS;
using Android.Runtime;
using MELNOVIK.AppServices;
using MELNOVIK.Platform;

namespace MELNOVIK.Geolocation
{
    /// <summary>
    /// Android implementation of LocationProvider2; the base class supplies logger and isBetterFix
    /// and decides when the protected fix methods below are called.
    /// </summary>
    public class LocationProviderAndroid2
    : LocationProvider2
    {
        /// <summary>
        /// Log tag for the provider's own messages; each nested listener logs under its own tag.
        /// </summary>
        private const string TAG = "LocationProviderAndroid";

        /// <summary>
        /// Obtained once from the application context and shared with both listeners, which
        /// register and unregister themselves on it.
        /// </summary>
        private LocationManager _locationManager;
        /// <summary>
        /// Both listeners live as long as the provider and are reused for every fix request;
        /// calling Run while one is still listening throws InvalidOperationException, which the fix
        /// methods report as an Exception result.
        /// </summary>
        private GpsListener _gpsListener;
        private NetworkListener _networkListener;

        public LocationProviderAndroid2(ILogger logger, IApiServiceFactory apiServiceFactory)
        : base(logger, apiServiceFactory)
        {
            Android.Content.Context context = Application.Context;
            _locationManager = context.GetSystemService(Android.Content.Context.LocationService) as LocationManager;

            _gpsListener = new GpsListener(this, _locationManager);
            _networkListener = new NetworkListener(this, _locationManager);
        }

        /// <summary>
        /// Listeners are cancelled before the manager is disposed because Cancel calls
        /// RemoveUpdates on that same manager.
        /// </summary>
        public override void Dispose()
        {
            logger.Debug(TAG, "Dispose() entered.");

            // Any running listener is cancelled and unregistered before the listeners are released.
            _gpsListener?.Cancel();
            _networkListener?.Cancel();
            _gpsListener = null;
            _networkListener = null;

            if (_locationManager != null)
            {
                _locationManager.Dispose();
                _locationManager = null;
            }

            base.Dispose();
        }

        protected override bool isGpsEnabled()
        {
            // Reports only whether the GPS provider is switched on in settings, not whether it
            // currently has a signal.
            return _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        /// <summary>
        /// Example: with preferGps false, a cached network fix 2 minutes old and maxAge of 5
        /// minutes is returned at once; with maxAge of 1 minute the live race runs instead.
        /// </summary>
        protected override async Task<FixAcquisitionCompletedParams> GetInitialFix(TimeSpan maxAge, bool preferGps)
        {
            logger.Debug(TAG, "GetInitialFix() entered.");

            try
            {
                // First check if a last known location is usable.
                LocationFix lastKnownLocation = getBestLastKnownLocation(maxAge, preferGps);
                if (lastKnownLocation != null)
                {
                    logger.Debug(TAG, "Using last known location: " + lastKnownLocation.ToString());
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.LocationAcquired, lastKnownLocation);
                }
            }
            catch (LocationServicesUnavailableException)
            {
                // getBestLastKnownLocation throws this when both providers are disabled, so the
                // live race is never attempted in that case.
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.LocationServicesUnavailable, false);
            }
            catch(Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Exception, ex);
            }

            logger.Debug(TAG, "A usable cached fix was not available.");

            try
            {
                // Unlike GetFix, this method includes the network provider whenever preferGps is
                // false, regardless of wi-fi, and it does not throw when no provider is enabled;
                // an empty list skips the loop and yields Failed.
                List<Task<LocationFix>> runningTasks = new List<Task<LocationFix>>();
                if (_locationManager.IsProviderEnabled(LocationManager.GpsProvider))
                {
                    runningTasks.Add(_gpsListener.Run());
                }

                // If we're not specifically biasing toward GPS, include the network location provider.
                if (!preferGps && _locationManager.IsProviderEnabled(LocationManager.NetworkProvider))
                {
                    runningTasks.Add(_networkListener.Run());
                }

                LocationFix fix = null;
                // Tasks that finish with null (timed out) are dropped and the loop waits on the
                // rest; if a listener is cancelled from elsewhere, such as Dispose, its canceled
                // task makes Result throw, which the outer catch turns into an Exception result.
                while (fix == null && runningTasks.Count > 0)
                {
                    // Wait for the next running listener task to complete.
                    Task<LocationFix> nextFixTask = await Task.WhenAny<LocationFix>(runningTasks);

                    // Remove the completed task from the set of running tasks.
                    runningTasks.Remove(nextFixTask);

                    // Stop if we got a fix.
                    if (nextFixTask.Result != null)
                    {
                        // Once one listener wins, both are cancelled; Cancel returns early for the
                        // listener that just completed, because it has already stopped listening.
                        fix = nextFixTask.Result;

                        // Cancel any other running tasks.
                        _gpsListener.Cancel();
                        _networkListener.Cancel();
                    }
                }

                if (fix != null)
                {
                    logger.Debug(TAG, "Initial fix acquired: " + fix.ToString());
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.LocationAcquired, fix);
                }
                else
                {
                    logger.Debug(TAG, "Failed to acquire a fix.");
                    // The false flag matches the other non-wi-fi outcomes; only GetFix passes
                    // true, and only when wi-fi kept the network provider out of the race.
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Failed, false);
                }

            }
            catch (LocationServicesUnavailableException)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.LocationServicesUnavailable, false);
            }
            catch (Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Exception, ex);
            }
        }

        /// <summary>
        /// Same first-fix race as the live part of GetInitialFix, without the cache lookup and with
        /// stricter rules for joining the network provider.
        /// </summary>
        protected override async Task<FixAcquisitionCompletedParams> GetFix(bool preferGps)
        {
            logger.Debug(TAG, "GetFix() entered.");

            try
            {
                List<Task<LocationFix>> runningTasks = new List<Task<LocationFix>>();

                bool isGpsEnabled= _locationManager.IsProviderEnabled(LocationManager.GpsProvider);

                if (isGpsEnabled)
                {
                    runningTasks.Add(_gpsListener.Run());
                }

                // Read once here so that the same answer both gates the network listener and
                // selects the Failed flag at the end.
                bool isWifiEnabled = this.isWifiEnabled();

                // If we're not specifically biasing toward GPS, include the network location provider.
                if (!preferGps || !isGpsEnabled)
                {
                    if (_locationManager.IsProviderEnabled(LocationManager.NetworkProvider) && !isWifiEnabled)
                    {
                        runningTasks.Add(_networkListener.Run());
                    }
                }

                if (runningTasks.Count == 0)
                {
                    // Raised when neither listener could be started, including when GPS is off and
                    // wi-fi blocks the network provider; the catch below logs it and reports
                    // LocationServicesUnavailable.
                    throw new LocationServicesUnavailableException("Both the network and gps providers are disabled.");
                }

                LocationFix fix = null;
                while (fix == null && runningTasks.Count > 0)
                {
                    // Wait for the next running listener task to complete.
                    Task<LocationFix> nextFixTask = await Task.WhenAny<LocationFix>(runningTasks);

                    // Remove the completed task from the set of running tasks.
                    runningTasks.Remove(nextFixTask);

                    // Stop if we got a fix.
                    if (nextFixTask.Result != null)
                    {
                        fix = nextFixTask.Result;

                        // Cancel any other running tasks.
                        _gpsListener.Cancel();
                        _networkListener.Cancel();
                    }
                }

                if (fix != null)
                {
                    logger.Debug(TAG, "Fix acquired: " + fix.ToString());
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.LocationAcquired, fix);
                }
                else
                {
                    // A null fix here means every started listener hit its 60-second timeout.
                    if (isWifiEnabled)
                    {
                        logger.Debug(TAG, "Failed to acquire a fix. Network provider was not used because wi-fi is enabled.");
                        return new FixAcquisitionCompletedParams(FixAcquisitionResult.Failed, true);
                    }
                    else
                    {
                        logger.Debug(TAG, "Failed to acquire a fix.");
                        return new FixAcquisitionCompletedParams(FixAcquisitionResult.Failed, false);
                    }
                }
            }
            catch (LocationServicesUnavailableException ex)
            {
                logger.Warn(TAG, ex.Message);
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.LocationServicesUnavailable, false);
            }
            catch (Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Exception, ex);
            }
        }

        /// <summary>
        /// Converts an Android Location into a LocationFix, throwing for any provider other than
        /// network or GPS; callers' generic catches turn that into an Exception result.
        /// </summary>
        private static LocationFix createLocationFix(Location location)
        {
            // Acquired is rebuilt from the monotonic elapsed-realtime clock, not the fix's
            // wall-clock time: with 5,000,000,000 ns since boot now and 3,000,000,000 ns at the
            // fix, 2,000 ms is subtracted from DateTime.Now. Accuracy is rounded to an int, halves
            // going to the even neighbour, so 12.5 becomes 12.
            LocationFix locationFix = new LocationFix
            {
                Acquired = DateTime.Now.Subtract(TimeSpan.FromMilliseconds((Android.OS.SystemClock.ElapsedRealtimeNanos() - location.ElapsedRealtimeNanos) / 1000000f)),
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                Accuracy = Convert.ToInt32(location.Accuracy),
                Speed = location.HasSpeed ? (double?)location.Speed : null
            };

            // The provider string decides the Source, so a fix can be traced back to the listener
            // or cache entry it came from.
            if (location.Provider == LocationManager.NetworkProvider)
            {
                locationFix.Source = LocationSource.Network;
            }
            else if (location.Provider == LocationManager.GpsProvider)
            {
                locationFix.Source = LocationSource.Gps;
            }
            else
            {
                throw new NotImplementedException(string.Format("Unexpected Android location provider: {0}", location.Provider));
            }

            return locationFix;
        }

        /// <summary>
        /// Returns the freshest usable cached fix within maxAge, or null, after throwing
        /// LocationServicesUnavailableException when both providers are disabled.
        /// </summary>
        private LocationFix getBestLastKnownLocation(TimeSpan maxAge, bool preferGps)
        {
            logger.Debug(TAG, "getBestLastKnownLocation() entered.");

            bool isNetworkEnabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);
            bool isGpsEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);

            if (!isNetworkEnabled && !isGpsEnabled)
            {
                throw new LocationServicesUnavailableException("Both the network and gps providers are disabled.");
            }

            LocationFix bestFix = null;
            bool isWifiEnabled = this.isWifiEnabled();

            // The cached network fix is a candidate only when the network provider is on, GPS is
            // not preferred and wi-fi is off, mirroring the gating in GetFix.
            if (isNetworkEnabled && !preferGps && !isWifiEnabled)
            {
                // The "network" provider gives a decent first fix and may be all the app needs.
                Location networkLocation = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                // Cached fixes from mock providers are skipped, as the listeners also do with live
                // updates.
                if (networkLocation != null && !networkLocation.IsFromMockProvider)
                {
                    LocationFix lastNetworkFix = createLocationFix(networkLocation);
                    if (lastNetworkFix.CalculateAge() <= maxAge)
                    {
                        bestFix = lastNetworkFix;
                    }
                }

            }

            // A fresh cached GPS fix is taken outright when there is no network candidate;
            // otherwise it replaces the network fix only when isBetterFix, given the GPS fix
            // first, says it is better.
            if (isGpsEnabled)
            {
                Location gpsLocation = _locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
                if (gpsLocation != null && !gpsLocation.IsFromMockProvider)
                {
                    LocationFix lastGpsFix = createLocationFix(gpsLocation);
                    if (lastGpsFix.CalculateAge() <= maxAge)
                    {
                        if (bestFix == null)
                        {
                            bestFix = lastGpsFix;
                        }
                        else
                        {
                            if (LocationProvider2.isBetterFix(lastGpsFix, bestFix))
                            {
                                bestFix = lastGpsFix;
                            }
                        }
                    }
                }
            }

            return bestFix;
        }

        /// <summary>
        /// Only the Enabled state counts; enabling, disabling and unknown states all return false,
        /// which lets the network provider join.
        /// </summary>
        private bool isWifiEnabled()
        {
            WifiManager wifiManager = Application.Context.GetSystemService(Android.Content.Context.WifiService) as WifiManager;
            return (wifiManager.WifiState == WifiState.Enabled);
        }

        /// <summary>
        /// Listens to the GPS provider until accuracy settles, using _lastGpsFix and the
        /// improvement counter to decide when to stop; each run is started by Run and ended by a
        /// settled fix, Cancel or the timeout.
        /// </summary>
        private class GpsListener : Java.Lang.Object, ILocationListener
        {
            private const string TAG = "LocationProviderAndroid.GpsListener";

            private LocationProviderAndroid2 owner;
            private LocationManager locationManager;

            /// <summary>
            /// Non-null only while a run is active; it is set to null whenever the run's task is
            /// completed, so nothing can complete it twice.
            /// </summary>
            private TaskCompletionSource<LocationFix> _completionSource = null;
            /// <summary>
            /// Belongs to the current run's 60-second timer; cancelling it wakes the timer's
            /// continuation early so that it disposes the source.
            /// </summary>
            private System.Threading.CancellationTokenSource _timeoutCancellationTokenSource = null;
            private bool _isListening = false;
            /// <summary>
            /// Best fix so far within the current run; cleared by Run so a new run never compares
            /// against an older one.
            /// </summary>
            private LocationFix _lastGpsFix;
            /// <summary>
            /// Counts updates in a row that did not improve accuracy enough; three in a row ends
            /// the run.
            /// </summary>
            private int _ConsecutiveGpsFixesWithoutSignificantImprovement;

            /// <summary>
            /// Serialises Run, Cancel, the timeout continuation and OnLocationChanged, which arrive
            /// on different threads.
            /// </summary>
            private object _lock = new object();

            public GpsListener(LocationProviderAndroid2 owner, LocationManager locationManager)
                : base()
            {
                this.owner = owner;
                this.locationManager = locationManager;
            }

            public Task<LocationFix> Run()
            {
                owner.logger.Debug(TAG, "Run() entered");

                lock (_lock)
                {
                    if (_isListening)
                    {
                        owner.logger.Error(TAG, "Listener is already running.");
                        throw new InvalidOperationException("Listener is already running");
                    }

                    // State is reset before updates are requested, and the lock is held
                    // throughout, so a callback that takes the same lock always sees a fully
                    // started run.
                    _completionSource = new TaskCompletionSource<LocationFix>();

                    _isListening = true;
                    _lastGpsFix = null;
                    _ConsecutiveGpsFixesWithoutSignificantImprovement = 0;

                    owner.logger.Debug(TAG, string.Format("Requesting location updates from provider \"{0}\"", LocationManager.GpsProvider));
                    // A minimum time of 0 and a minimum distance of 0 ask for every update;
                    // callbacks are delivered on the main looper thread.
                    locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0f, this, Looper.MainLooper);

                    _timeoutCancellationTokenSource = new System.Threading.CancellationTokenSource();
                    // Captured so the continuation can tell whether its own timer is still the
                    // current one after later runs replace the field.
                    var timeoutSource = _timeoutCancellationTokenSource;

                    System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(60), timeoutSource.Token)
                    .ContinueWith(t =>
                        {
                            lock(_lock)
                            {
                                // The continuation runs whether the delay finishes or is
                                // cancelled. The _isListening guard, checked under the lock, keeps
                                // a timeout from completing a task that a fix or Cancel has
                                // already completed, and a continuation from an earlier run leaves
                                // a later run alone.
                                if (_isListening && t.IsCompleted && _timeoutCancellationTokenSource == timeoutSource)
                                {
                                    owner.logger.Warn(TAG, "Timed out");

                                    _completionSource.SetResult(null);
                                    _completionSource = null;

                                    locationManager.RemoveUpdates(this);
                                    _isListening = false;
                                }

                                // Each run's token source is disposed by its own continuation, and
                                // the field is cleared only when no newer run has replaced it.
                                timeoutSource.Dispose();
                                if (_timeoutCancellationTokenSource == timeoutSource)
                                {
                                    _timeoutCancellationTokenSource = null;
                                }
                            }
                        }
                    );

                    return _completionSource.Task;
                }
            }

            /// <summary>
            /// Completes the pending task as canceled, which makes awaiting its Result throw, and
            /// wakes the timer so that it disposes its source; a call while idle does nothing.
            /// </summary>
            public void Cancel()
            {
                lock (_lock)
                {
                    if (!_isListening)
                    {
                        return;
                    }

                    locationManager.RemoveUpdates(this);

                    _isListening = false;

                    _completionSource.SetCanceled();
                    _completionSource = null;

                    _timeoutCancellationTokenSource.Cancel();
                }
            }

            #region ILocationListener Members

            /// <summary>
            /// Ignores updates after the run ends and mock updates. The first real fix only seeds
            /// _lastGpsFix; later fixes are compared with it by their Accuracy value, where a
            /// smaller number is treated as more accurate.
            /// </summary>
            public void OnLocationChanged(Location location)
            {
                lock (_lock)
                {
                    owner.logger.Debug(TAG, "OnLocationChanged() entered.");

                    if (!_isListening)
                    {
                        owner.logger.Debug(TAG, "No longer listening. Doing nothing.");
                        return;
                    }

                    if (location.IsFromMockProvider)
                    {
                        owner.logger.Debug(TAG, "Ignoring location from mock provider");
                        return;
                    }

                    LocationFix thisGpsFix = createLocationFix(location);
                    owner.logger.Debug(TAG, "This fix: " + thisGpsFix.ToString());

                    if (_lastGpsFix == null)
                    {
                        _lastGpsFix = thisGpsFix;
                        return;
                    }

                    int deltaAccuracy = thisGpsFix.Accuracy - _lastGpsFix.Accuracy;

                    bool isLessAccurate = deltaAccuracy > 0;
                    // An improvement counts only if the value drops by more than 20 or by at least
                    // 20% of the previous value. Example: 50 to 35 drops 15, and 15 is at least 10
                    // (20% of 50), so it counts; 30 to 27 drops 3, less than 6, so it does not.
                    if (deltaAccuracy < 0 && (deltaAccuracy < -20 || deltaAccuracy <= -0.2 * _lastGpsFix.Accuracy))
                    {
                        _lastGpsFix = thisGpsFix;
                        _ConsecutiveGpsFixesWithoutSignificantImprovement = 0;
                        return;
                    }

                    // Equal, slightly better and worse fixes all count towards the three-in-a-row
                    // limit.
                    _ConsecutiveGpsFixesWithoutSignificantImprovement++;

                    // Exactly three is checked because the run stops here, so no further update
                    // can raise the count.
                    if (_ConsecutiveGpsFixesWithoutSignificantImprovement == 3)
                    {
                        // On the third update, a worse fix keeps the previous one as the result;
                        // an equal or slightly better fix is returned itself.
                        if (isLessAccurate)
                        {
                            // Accuracy has degraded. Use the more accurate, previous fix.
                            locationManager.RemoveUpdates(this);
                            _isListening = false;

                            _completionSource.SetResult(_lastGpsFix);
                            _completionSource = null;

                            _timeoutCancellationTokenSource.Cancel();
                        }
                        else
                        {
                            // Accuracy has not degraded. Use the latest fix.
                            locationManager.RemoveUpdates(this);
                            _isListening = false;

                            _completionSource.SetResult(thisGpsFix);
                            _completionSource = null;

                            _timeoutCancellationTokenSource.Cancel();
                        }
                    }
                    else if (!isLessAccurate)
                    {
                        _lastGpsFix = thisGpsFix;
                    }
                }
            }

            /// <summary>
            /// Disabling a provider does not end a run; only a settled fix, Cancel or the 60-second
            /// timeout does.
            /// </summary>
            public void OnProviderDisabled(string provider)
            {
            }

            public void OnProviderEnabled(string provider)
            {
            }

            /// <summary>
            /// Status changes are logged only and never end or alter a run.
            /// </summary>
            public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
            {
                owner.logger.Debug(TAG, string.Format("OnStatusChanged: provider={0}, status={1}", provider, status));
            }

            #endregion ILocationListener Members
        }

        /// <summary>
        /// Takes the first real network fix and ends the run with it; otherwise follows the same
        /// run, timeout and cancel pattern as GpsListener.
        /// </summary>
        private class NetworkListener : Java.Lang.Object, ILocationListener
        {
            private const string TAG = "LocationProviderAndroid.NetworkListener";

            private LocationProviderAndroid2 owner;
            private LocationManager locationManager;

            private TaskCompletionSource<LocationFix> _completionSource = null;
            private System.Threading.CancellationTokenSource _timeoutCancellationTokenSource = null;
            private bool _isListening = false;
            /// <summary>
            /// Reset by Run but not read; the run ends on its first fix, so there is never a
            /// previous one to compare against.
            /// </summary>
            private LocationFix _lastNetworkFix;

            private object _lock = new object();

            public NetworkListener(LocationProviderAndroid2 owner, LocationManager locationManager)
                : base()
            {
                this.owner = owner;
                this.locationManager = locationManager;
            }

            public Task<LocationFix> Run()
            {
                owner.logger.Debug(TAG, "Run() entered");

                lock (_lock)
                {
                    if (_isListening)
                    {
                        owner.logger.Error(TAG, "Listener is already running.");
                        throw new InvalidOperationException("Listener is already running");
                    }

                    _completionSource = new TaskCompletionSource<LocationFix>();

                    _isListening = true;
                    _lastNetworkFix = null;

                    owner.logger.Debug(TAG, string.Format("Requesting location updates from provider \"{0}\"", LocationManager.NetworkProvider));
                    locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 0, 0f, this, Looper.MainLooper);

                    _timeoutCancellationTokenSource = new System.Threading.CancellationTokenSource();
                    var timeoutSource = _timeoutCancellationTokenSource;

                    System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(60), timeoutSource.Token)
                    .ContinueWith(t =>
                        {
                            lock(_lock)
                            {
                                // As in GpsListener, the _isListening check under the lock keeps a
                                // finished or cancelled run from being completed again, and the
                                // identity check leaves later runs alone.
                                if (_isListening && t.IsCompleted && _timeoutCancellationTokenSource == timeoutSource)
                                {
                                    owner.logger.Warn(TAG, "Timed out");

                                    _completionSource.SetResult(null);
                                    _completionSource = null;

                                    locationManager.RemoveUpdates(this);
                                    _isListening = false;
                                }

                                timeoutSource.Dispose();
                                if (_timeoutCancellationTokenSource == timeoutSource)
                                {
                                    _timeoutCancellationTokenSource = null;
                                }
                            }
                        }
                    );

                    return _completionSource.Task;
                }
            }

            public void Cancel()
            {
                lock (_lock)
                {
                    if (!_isListening)
                    {
                        return;
                    }

                    locationManager.RemoveUpdates(this);

                    _isListening = false;

                    _completionSource.SetCanceled();
                    _completionSource = null;

                    _timeoutCancellationTokenSource.Cancel();
                }
            }

            #region ILocationListener Members

            /// <summary>
            /// Unlike GpsListener, the first non-mock update completes the run at once with no
            /// accuracy comparison.
            /// </summary>
            public void OnLocationChanged(Location location)
            {
                lock (_lock)
                {
                    owner.logger.Debug(TAG, "OnLocationChanged() entered.");

                    if (!_isListening)
                    {
                        owner.logger.Debug(TAG, "No longer listening. Doing nothing.");
                        return;
                    }

                    if (location.IsFromMockProvider)
                    {
                        owner.logger.Debug(TAG, "Ignoring location from mock provider");
                        return;
                    }

                    LocationFix thisNetworkFix = createLocationFix(location);
                    owner.logger.Debug(TAG, "This fix: " + thisNetworkFix.ToString());

                    // Updates are removed and the flag cleared before completing the task, so a
                    // continuation that resumes inline already sees the listener as idle and free
                    // to Run again.
                    locationManager.RemoveUpdates(this);
                    _isListening = false;

                    _completionSource.SetResult(thisNetworkFix);
                    _completionSource = null;

                    _timeoutCancellationTokenSource.Cancel();
                }
            }

            /// <summary>
            /// Like GpsListener, provider on/off events are ignored; a run still ends only by fix,
            /// Cancel or timeout.
            /// </summary>
            public void OnProviderDisabled(string provider)
            {
            }

            public void OnProviderEnabled(string provider)
            {
            }

            /// <summary>
            /// Logged only; status changes do not affect the run.
            /// </summary>
            public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
            {
                owner.logger.Debug(TAG, string.Format("OnStatusChanged: provider={0}, status={1}", provider, status));
            }

            #endregion ILocationListener Members
        }
    }
}
