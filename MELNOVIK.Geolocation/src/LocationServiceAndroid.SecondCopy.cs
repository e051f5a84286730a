/*
 * Implements the platform side of LocationServiceBase on Android: it answers provider and Wi-Fi
 * state queries, lists the access points in the latest Wi-Fi scan, and obtains location fixes.
 * GetInitialFix first looks for a cached last-known location no older than maxAge and falls back
 * to live listening. GetFix goes straight to live listening. Live listening starts GpsListener
 * and/or NetworkListener together. Each Run returns a task that finishes with a fix, with null on
 * timeout, or as cancelled when Cancel is called. The first non-null result wins and the other
 * listener is cancelled. A listener refuses a second Run while one is active, so fix requests on
 * one instance must not overlap.
 */
using Android.Runtime;
using MELNOVIK.Platform;
using MELNOVIK.AppServices;
using MELNOVIK.Ioc;
using MELNOVIK.Model;
using TimeSpan = System.TimeSpan;
using Task = System.Threading.Tasks.Task;
using TaskCanceledException = System.Threading.Tasks.TaskCanceledException;
using DateTime = System.DateTime;
using Application = Android.App.Application;
using AndroidLocation = Android.Locations.Location;
using AndroidLocationProvider = Android.Locations.LocationProvider;
using Java.Lang;
using Android.OS;
using System.Diagnostics.CodeAnalysis;
using Android.Net.Wifi;
using WifiState = Android.Net.WifiState;
using Context = Android.Content.Context;
using Intent = Android.Content.Intent;
using IntentFilter = Android.Content.IntentFilter;
using Android.Content;
using CommunityToolkit.Maui.Core;

namespace MELNOVIK.Geolocation
{
    /// <summary>
    /// Both listeners share the single LocationManager held here, and they call back into this
    /// instance for logging and for the timeout length.
    /// </summary>
    public class LocationServiceAndroid : LocationServiceBase, System.IDisposable
    {
        private const string Tag = "LocationServiceAndroid";
        /// <summary>
        /// Resolved from SimpleIoc in the constructor, and used only for the location permission
        /// check at the start of GetInitialFix and GetFix.
        /// </summary>
        private IPlatform _platform;
        /// <summary>
        /// Obtained from Application.Context, and used for every provider query and by both
        /// listeners. Dispose releases it and sets the field to null.
        /// </summary>
        private Android.Locations.LocationManager _locationManager;
        private GpsListener _gpsListener;
        private NetworkListener _networkListener;

        WifiReceiver wifiReceiver;
        /// <summary>
        /// Static, so it is shared by all instances. Each GetWifiMacAddress call overwrites it with
        /// a freshly fetched WifiManager.
        /// </summary>
        private static WifiManager wifi;
        /// <summary>
        /// Static and shared by all instances. Each GetWifiMacAddress call replaces it with a new
        /// list before filling it.
        /// </summary>
        private static List<WifiMacAddressDetailsModel> wifiDetailsModels;

        /// <summary>
        /// Uses the application context rather than a passed-in one. Both listeners are built once
        /// here and reused for every fix request.
        /// </summary>
        public LocationServiceAndroid(ILogger logger, IApiServiceFactory apiServiceFactory) :base (logger,apiServiceFactory)
        {
            Context ctx = Application.Context;
            _platform = SimpleIoc.Default.GetInstance<IPlatform>();
            _locationManager = ctx.GetSystemService(Context.LocationService) as Android.Locations.LocationManager;
            _gpsListener = new GpsListener(this, _locationManager);
            _networkListener = new NetworkListener(this, _locationManager);
        }

        /// <summary>
        /// Releases the Java LocationManager wrapper and drops the listener references. The
        /// provider checks and fix methods read these fields without null checks.
        /// </summary>
        public void Dispose()
        {
            _locationManager?.Dispose();
            _locationManager = null;
            _gpsListener = null;
            _networkListener = null;
        }

        protected override bool IsGpsEnabled()
        {
            return _locationManager.IsProviderEnabled(AndroidLocationProvider.Gps);
        }

        /// <summary>
        /// Only WifiState.Enabled counts as enabled. Transitional states such as Enabling or
        /// Disabling, and Unknown, all return false.
        /// </summary>
        protected override bool IsWifiEnabled()
        {
            WifiManager wifiManager = Application.Context.GetSystemService(Context.WifiService) as WifiManager;
            WifiState wifiState = wifiManager.WifiState;

            if (wifiState == WifiState.Enabled)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns one entry per scan result. The currently connected access point is marked
        /// "Connected" and the rest get an empty ConnectionState. With no scan results it returns
        /// an empty list. Nothing is awaited, so the method finishes synchronously.
        /// </summary>
        protected override async Task<IList<WifiMacAddressDetailsModel>> GetWifiMacAddress()
        {
            wifiDetailsModels = new List<WifiMacAddressDetailsModel>();
            Context ctx = Application.Context;
            wifi = (WifiManager)ctx.GetSystemService(Context.WifiService);
            // The receiver is registered on the first call only and kept; its OnReceive does
            // nothing.
            if (wifiReceiver == null)
            {
                wifiReceiver = new WifiReceiver();
                ctx.RegisterReceiver(wifiReceiver, new IntentFilter(WifiManager.ScanResultsAvailableAction));
            }
            // StartScan only requests a scan. ScanResults, read right away, returns whatever
            // results the system holds at that moment, which may come from an earlier scan.
            wifi.StartScan();
            var results = wifi.ScanResults;
            if (results.Any())
            {
                foreach(ScanResult scanResult in results)
                {
                    // The connected network is found by comparing each scan result's BSSID with
                    // the BSSID of the current connection. For example, if the device is joined to
                    // one of three visible access points, exactly that entry is marked
                    // "Connected".
                    if (scanResult.Bssid == wifi.ConnectionInfo.BSSID)
                    {
                        wifiDetailsModels.Add(new WifiMacAddressDetailsModel()
                        {
                            BSSID = scanResult.Bssid,
                            SSID = scanResult.Ssid,
                            ConnectionState = "Connected"
                        });
                    }
                    else
                    {
                        wifiDetailsModels.Add(new WifiMacAddressDetailsModel()
                        {
                            BSSID = scanResult.Bssid,
                            SSID = scanResult.Ssid,
                            ConnectionState = ""
                        });
                    }

                }
            }

            return wifiDetailsModels;
        }
 


        /// <summary>
        /// True when at least one of the GPS or network providers is enabled. Wi-Fi state plays no
        /// part here.
        /// </summary>
        protected override bool IsLocationServiceEnabledInDevice()
        {
            bool gpsStatus = _locationManager.IsProviderEnabled(AndroidLocationProvider.Gps);
            bool networkStatus = _locationManager.IsProviderEnabled(AndroidLocationProvider.Network);
            
            if (gpsStatus || networkStatus) return true;
            return false;
        }


        /// <summary>
        /// Outcomes: NoPermission when permission is missing, and Success with a cached fix when
        /// one is recent enough. NoProvidersAvailable is returned when both providers are off, and
        /// Error on an unexpected exception. Otherwise it listens live and returns Success or
        /// TimedOut. Cancellation through ct surfaces as TaskCanceledException, not as a result.
        /// </summary>
        protected override async Task<FixAcquisitionCompletedParams> GetInitialFix(TimeSpan maxAge, bool preferGps, CancellationToken ct)
        {
            Logger.Debug(Tag, "GetInitialFix");
            Logger.Debug(Tag, "Checking for location permission...");
            bool hasPermission = await _platform.CheckLocationPermission();
            
            Logger.Debug(Tag, $"hasPermission={hasPermission}");

            if (!hasPermission)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.NoPermission, false);
            }

            // Use the best recently determined location as the initial fix.
            try
            {
                // Throws LocationServicesUnavailableException when both providers are disabled.
                // That is the only way this method reports NoProvidersAvailable before listening
                // starts.
                var fix = GetBestLastKnownLocation(maxAge, preferGps);

                if (fix != null)
                {
                    Logger.Debug(Tag, $"Using last known location: {fix}");

                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, fix);
                }
            }
            catch (LocationServicesUnavailableException)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.NoProvidersAvailable, false);
            }
            catch (System.Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Error, ex);
            }

            // Checked only after the cached lookup, so a usable cached fix is returned even when
            // cancellation was already requested.
            if (ct.IsCancellationRequested) throw new TaskCanceledException();

            // No sufficiently recent cached fix, so let's try to explicitly acquire a new fix.
            Logger.Debug(Tag, "A usable cached fix was not available.");

            try
            {
                var runningTasks = new List<Task<LocationFix>>();

                if (_locationManager.IsProviderEnabled(AndroidLocationProvider.Gps))
                {
                    runningTasks.Add(_gpsListener.Run());
                }

                // With preferGps true only the GPS listener runs. If GPS is off but the network
                // provider is on, no listener starts, the loop below is skipped and the result is
                // TimedOut.
                if (preferGps == false && _locationManager.IsProviderEnabled(AndroidLocationProvider.Network))
                {
                    runningTasks.Add(_networkListener.Run());
                }

                // Wait until the first task to acquire a fix is completed.
                
                ct.Register(() =>
                {
                    // Cancel returns at once for a listener that is not running, so this is
                    // harmless for a listener that never started or has already finished.
                    _gpsListener.Cancel();
                    _networkListener.Cancel();
                });
                
                LocationFix fix = null;

                // A null result means that listener timed out, so the loop keeps waiting on the
                // remaining one. For example, if GPS times out first and the network then reports
                // a fix, the second pass picks up the network fix.
                while (fix == null && runningTasks.Count > 0)
                {
                    var finished = await Task.WhenAny(runningTasks);
                    runningTasks.Remove(finished);

                    // Awaiting the finished task rethrows a cancelled listener's
                    // TaskCanceledException itself; reading Result would wrap it.
                    if (await finished != null)
                    {
                        // The winning listener has already stopped itself, so its own Cancel is a
                        // no-op. Only the other listener, if still running, is stopped and its
                        // task cancelled.
                        fix = finished.Result;
                        _gpsListener.Cancel();
                        _networkListener.Cancel();
                    }
                }

                // This catches a cancellation that arrives after every listener has already
                // finished on its own.
                if (ct.IsCancellationRequested) throw new TaskCanceledException();
                
                if (fix != null)
                {
                    Logger.Debug(Tag, $"Initial fix acquired: {fix}");
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, fix);
                }

                Logger.Debug(Tag, "Failed to acquire a fix.");
                // Reached when every started listener timed out, or when none was started at all.
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.TimedOut, false);
            }
            catch (LocationServicesUnavailableException)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.NoProvidersAvailable, false);
            }
            catch (TaskCanceledException)
            {
                // Rethrown so that cancellation reaches the caller instead of being turned into an
                // Error result by the general catch below.
                throw;
            }
            catch (System.Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Error, ex);
            }
        }

        /// <summary>
        /// Unlike GetInitialFix, this ignores cached locations, checks Wi-Fi state, and reports
        /// NoProvidersAvailable when no listener could be started. It also passes true with
        /// TimedOut when the network provider was skipped because Wi-Fi was on.
        /// </summary>
        protected override async Task<FixAcquisitionCompletedParams> GetFix(bool preferGps, CancellationToken ct)
        {
            Logger.Debug(Tag, "GetFix");

            
            bool hasPermission = await _platform.CheckLocationPermission();

            if (!hasPermission)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.NoPermission, false);
            }

            try
            {
                var runningTasks = new List<Task<LocationFix>>();
                bool isGpsEnabled = _locationManager.IsProviderEnabled(AndroidLocationProvider.Gps);
                
                if (isGpsEnabled)
                    runningTasks.Add(_gpsListener.Run());

                bool isWifiEnabled = IsWifiEnabled();
                // The network listener runs only when the network provider is on and Wi-Fi is off,
                // and either GPS is not preferred or GPS is disabled. For example, with preferGps
                // true, GPS off, network on and Wi-Fi off, only the network listener runs.
                if (preferGps == false || isGpsEnabled == false)
                {
                    if (_locationManager.IsProviderEnabled(AndroidLocationProvider.Network) && !isWifiEnabled)
                    {
                        runningTasks.Add(_networkListener.Run());
                    }
                }

                // Also thrown when the network provider is enabled but skipped because Wi-Fi is
                // on. The catch below turns it into NoProvidersAvailable.
                if (runningTasks.Count == 0)
                {
                    throw new LocationServicesUnavailableException("Both the network and gps providers are disabled.");
                }

                // Wait until the first task to acquire a fix is completed.
                ct.Register(() =>
                {
                    _gpsListener.Cancel();
                    _networkListener.Cancel();
                });

                LocationFix fix = null;

                // Same first-non-null-wins loop as in GetInitialFix. A cancelled listener's await
                // throws, and the exception is rethrown by the TaskCanceledException catch.
                while (fix == null && runningTasks.Count > 0)
                {
                    var retVal = await Task.WhenAny(runningTasks);
                    runningTasks.Remove(retVal);

                    if (await retVal != null)
                    {
                        fix = retVal.Result;
                        _gpsListener.Cancel();
                        _networkListener.Cancel();
                    }
                }

                if (ct.IsCancellationRequested) throw new TaskCanceledException();

                if (fix != null)
                {
                    Logger.Debug(Tag, $"Fix acquired: {fix}");
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, fix);
                }

                // The second argument is true only on this path, which separates a timeout with
                // the network provider deliberately skipped from an ordinary timeout.
                if (isWifiEnabled)
                {
                    Logger.Debug(Tag, $"Failed to acquire a fix. Network provider was not used because wi-fi is enabled.");
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.TimedOut, true);
                }

                Logger.Debug(Tag, $"Failed to acquire a fix.");
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.TimedOut, false);
            }
            catch (LocationServicesUnavailableException e)
            {
                Logger.Warn(Tag, e.Message);
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.NoProvidersAvailable, false);
            }
            catch (TaskCanceledException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Error, ex);
            }
        }

        /// <summary>
        /// Acquired is derived from the monotonic elapsed-realtime clock, not the location's
        /// wall-clock time. For example, if the location's ElapsedRealtimeNanos is 2,500,000,000 ns
        /// behind SystemClock.ElapsedRealtimeNanos(), the age is 2500 ms, and Acquired is set 2.5 s
        /// before DateTime.Now.
        /// </summary>
        private static LocationFix CreateLocationFix(AndroidLocation location)
        {
            var fix = new LocationFix();
            fix.Acquired = DateTime.Now.Subtract(TimeSpan.FromMilliseconds((Android.OS.SystemClock.ElapsedRealtimeNanos() - location.ElapsedRealtimeNanos) / 1000000f));
            fix.Latitude = location.Latitude;
            fix.Longitude = location.Longitude;
            fix.Speed = location.HasSpeed ? (double?)location.Speed : null;
            // Convert.ToInt32 on the float rounds to the nearest whole meter, with ties going to
            // the even number. All later accuracy comparisons work on this integer.
            fix.Accuracy = System.Convert.ToInt32(location.Accuracy);

            if (location.Provider == AndroidLocationProvider.Network)
            {
                fix.Source = LocationSource.Network;
            }
            else if (location.Provider == AndroidLocationProvider.Gps)
            {
                fix.Source = LocationSource.Gps;
            }
            else
            {
                // Only network and GPS locations reach here, because those are the only providers
                // queried or subscribed to. The callers' general catch would turn this exception
                // into an Error result.
                throw new System.NotImplementedException("Unexpected Android location provider: " + location.Provider);
            }

            return fix;
        }

        /// <summary>
        /// Returns null when neither provider has a non-mock cached location within maxAge. Throws
        /// when both providers are disabled, which GetInitialFix maps to NoProvidersAvailable.
        /// </summary>
        private LocationFix GetBestLastKnownLocation(TimeSpan maxAge, bool preferGps)
        {
            Logger.Debug(Tag, "GetBestLastKnownLocation");
            bool isNetworkEnabled = _locationManager.IsProviderEnabled(AndroidLocationProvider.Network);
            bool isGpsEnabled = _locationManager.IsProviderEnabled(AndroidLocationProvider.Gps);

            if (isNetworkEnabled == false && isGpsEnabled == false)
            {
                throw new LocationServicesUnavailableException("Both the network and gps providers are disabled.");
            }
            LocationFix bestFix = null;
            
            bool isWifiEnabled = IsWifiEnabled();
            // The cached network location is considered only when GPS is not preferred and Wi-Fi
            // is off, matching the conditions GetFix uses to start the network listener.
            if (isNetworkEnabled && !preferGps  && !isWifiEnabled)
            {
                var networkLocation = _locationManager.GetLastKnownLocation(AndroidLocationProvider.Network);

                if (networkLocation != null && !networkLocation.IsFromMockProvider)
                {
                    var networkFix = CreateLocationFix(networkLocation);

                    // The comparison is inclusive, so a fix exactly maxAge old is still accepted.
                    if (networkFix.CalculateAge() <= maxAge)
                    {
                        bestFix = networkFix;
                    }
                }
            }

            if (isGpsEnabled)
            {
                var gpsLocation = _locationManager.GetLastKnownLocation(AndroidLocationProvider.Gps);

                if (gpsLocation != null && !gpsLocation.IsFromMockProvider)
                {
                    var gpsFix = CreateLocationFix(gpsLocation);

                    if (gpsFix.CalculateAge() <= maxAge)
                    {
                        // A recent GPS fix is taken outright when no network fix qualified.
                        // Otherwise IsBetterFix decides whether it replaces the network fix.
                        if (bestFix == null)
                        {
                            bestFix = gpsFix;
                        }
                        else if (IsBetterFix(gpsFix, bestFix))
                        {
                            bestFix = gpsFix;
                        }
                    }
                }
            }

            return bestFix;
        }

        /// <summary>
        /// Registered for scan-results broadcasts by GetWifiMacAddress. No results are read through
        /// it.
        /// </summary>
        public class WifiReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
            }
        }

        /// <summary>
        /// Collects several GPS fixes and settles on one only after accuracy stops improving
        /// noticeably. The lock guards state shared by Run, Cancel and OnLocationChanged, which run
        /// on the main looper, and the timeout continuation, which runs on a thread-pool thread.
        /// </summary>
        private class GpsListener : Java.Lang.Object, Android.Locations.ILocationListener
        {
            private const string Tag = "LocationServiceAndroid.GpsListener";
            private readonly LocationServiceAndroid _owner;
            private readonly Android.Locations.LocationManager _locationManager;
            /// <summary>
            /// Created in Run and completed exactly once: with a fix, with null on timeout, or as
            /// cancelled. It is set to null right after, so the completing paths rely on
            /// _isListening being true.
            /// </summary>
            private System.Threading.Tasks.TaskCompletionSource<LocationFix> _completionSource;
            private CancellationTokenSource _timeoutCancellationTokenSource;
            private bool _isListening;
            private readonly object _lock = new object();

            // State variables as part of a hack that waits for multiple GPS fixes before accepting the first
            private LocationFix _lastGpsFix = null;
            /// <summary>
            /// Counts fixes in a row that did not improve accuracy significantly. Three in a row
            /// end the run, and any significant improvement resets the count to zero.
            /// </summary>
            private int _consecutiveGpsFixesWithoutSignificantImprovement = 0;

            public GpsListener(LocationServiceAndroid owner, Android.Locations.LocationManager locationManager)
            {
                _owner = owner;
                _locationManager = locationManager;
            }

            /// <summary>
            /// Throws InvalidOperationException while a previous run is still active. After
            /// completion, timeout or Cancel, it can be called again, and each run resets the
            /// fix-tracking state.
            /// </summary>
            public Task<LocationFix> Run()
            {
                _owner.Logger.Debug(Tag, "Run");

                lock (_lock)
                {
                    if (_isListening)
                    {
                        _owner.Logger.Error(Tag, "Listener is already running.");
                        throw new InvalidOperationException("Listener is already running");
                    }

                    _completionSource = new TaskCompletionSource<LocationFix>();
                    _isListening = true;

                    // State variables as part of a hack that waits for multiple GPS fixes before accepting the first
                    _lastGpsFix = null;
                    _consecutiveGpsFixesWithoutSignificantImprovement = 0;

                    _owner.Logger.Debug(Tag, $"Requesting location updates from provider \"{AndroidLocationProvider.Gps}\"");
                    
                    // A minimum time of 0 and a minimum distance of 0 ask for every update.
                    // Passing the main looper delivers OnLocationChanged on the main thread.
                    _locationManager.RequestLocationUpdates(AndroidLocationProvider.Gps, 0, 0, this, Looper.MainLooper);

                    _timeoutCancellationTokenSource = new CancellationTokenSource();
                    var timeoutSource = _timeoutCancellationTokenSource;

                    // The delay length is the number of seconds returned by GetLocationTimedOut.
                    // Each run captures its own token source, so the continuation can tell whether
                    // it still belongs to the current run.
                    Task.Delay(TimeSpan.FromSeconds(GetLocationTimedOut()), timeoutSource.Token).ContinueWith((t) =>
                    {
                        lock (_lock)
                        {
                            // If the timer was cancelled, the continuation still runs, but
                            // t.IsCompleted is true for a cancelled task as well. _isListening is
                            // what stops a second completion after a fix or a cancel has already
                            // ended the run, and the source check leaves a later run alone.
                            if (_isListening && t.IsCompleted && _timeoutCancellationTokenSource == timeoutSource)
                            {
                                _owner.Logger.Warn(Tag, "Timed out");
                                _completionSource.SetResult(null);
                                _completionSource = null;
                                _locationManager.RemoveUpdates(this);
                                _isListening = false;
                            }

                            // The token source is disposed here whichever way the delay ended,
                            // and cleared unless a later run has replaced it. Cancel and the fix
                            // paths only signal it, and leave disposal to this continuation under
                            // the same lock.
                            timeoutSource.Dispose();
                            if (_timeoutCancellationTokenSource == timeoutSource)
                                _timeoutCancellationTokenSource = null;
                        }
                    });

                    return _completionSource.Task;
                }
            }

            /// <summary>
            /// Does nothing when the listener is not running. Otherwise it stops updates, marks the
            /// task cancelled, and cancels the timer so that its continuation disposes the token
            /// source.
            /// </summary>
            public void Cancel()
            {
                lock (_lock)
                {
                    if (!_isListening) return;

                    _locationManager.RemoveUpdates(this);
                    _isListening = false;
                    // Cancelling makes the WhenAny loop's await of this task throw
                    // TaskCanceledException, and GetInitialFix and GetFix rethrow it unchanged.
                    _completionSource.SetCanceled();
                    _completionSource = null;
                    _timeoutCancellationTokenSource.Cancel();
                }
            }

            #region ILocationListener members

            /// <summary>
            /// The first non-mock fix is only stored as a baseline and never returned at once. At
            /// least four non-mock fixes are therefore needed before the run can finish with a fix
            /// rather than a timeout.
            /// </summary>
            public void OnLocationChanged(AndroidLocation location)
            {
                lock (_lock)
                {
                    _owner.Logger.Debug(Tag, "OnLocationChanged");

                    if (_isListening == false)
                    {
                        _owner.Logger.Debug(Tag, "No longer listening. Doing nothing.");
                        return;
                    }

                    if (location.IsFromMockProvider)
                    {
                        _owner.Logger.Debug(Tag, $"Ignoring location from mock provider");
                        return;
                    }

                    var fix = CreateLocationFix(location);

                    _owner.Logger.Debug(Tag, $"This fix: {fix}");
                    if (_lastGpsFix == null)
                    {
                        _lastGpsFix = fix;
                        return;
                    }

                    int accuracyDeltaMeters = fix.Accuracy - _lastGpsFix.Accuracy;
                    bool isAccuracyWorse = accuracyDeltaMeters > 0;

                    // The branch means "no significant improvement": accuracy got worse or stayed
                    // the same, or it improved by at most 20 m and by less than 20%. Example:
                    // previous 50 m, new 45 m gives delta −5. Since −5 ≥ −20 and −5 > −10, it
                    // counts. A new 30 m gives −20, which is not > −10, so it is significant.
                    if (accuracyDeltaMeters >= 0 || (accuracyDeltaMeters >= -20 && accuracyDeltaMeters > (-0.2 * _lastGpsFix.Accuracy)))
                    {
                        _consecutiveGpsFixesWithoutSignificantImprovement++;

                        // Only the third consecutive non-significant fix ends the run. The count
                        // never passes 3, because the run stops here.
                        if (_consecutiveGpsFixesWithoutSignificantImprovement == 3)
                        {
                            if (isAccuracyWorse == false)
                            {
                                _locationManager.RemoveUpdates(this);
                                _isListening = false;
                                _completionSource.SetResult(fix);
                                _completionSource = null;
                                _timeoutCancellationTokenSource.Cancel();
                            }
                            else
                            {
                                _locationManager.RemoveUpdates(this);
                                _isListening = false;
                                // When the latest fix is worse, the earlier and more accurate
                                // stored fix is returned instead.
                                _completionSource.SetResult(_lastGpsFix);
                                _completionSource = null;
                                _timeoutCancellationTokenSource.Cancel();

                            }
                        }
                        else
                        {
                            // A slightly better or equal fix becomes the new baseline without
                            // resetting the count. A worse fix leaves the baseline as it was.
                            if (isAccuracyWorse == false)
                            {
                                _lastGpsFix = fix;
                            }
                        }

                        return;
                    }

                    // A significant improvement restarts the count, so three more non-significant
                    // fixes are needed after it.
                    _lastGpsFix = fix;
                    _consecutiveGpsFixesWithoutSignificantImprovement = 0;
                }
            }

            public void OnProviderDisabled(string provider)
            {
            }

            public void OnProviderEnabled(string provider)
            {
            }

            public void OnStatusChanged(string provider, [GeneratedEnum] Android.Locations.Availability status, Bundle extras)
            {
                _owner.Logger.Debug(Tag, $"OnStatusChanged: provider={provider}, status={status}");
            }

            #endregion
        }

        /// <summary>
        /// Unlike GpsListener, this accepts the first non-mock network fix at once. The timeout,
        /// cancellation and locking work the same way.
        /// </summary>
        private class NetworkListener : Java.Lang.Object, Android.Locations.ILocationListener
        {
            private const string Tag = "LocationServiceAndroid.NetworkListener";
            private readonly LocationServiceAndroid _owner;
            private readonly Android.Locations.LocationManager _locationManager;
            private System.Threading.Tasks.TaskCompletionSource<LocationFix> _completionSource;
            private CancellationTokenSource _timeoutCancellationTokenSource;
            private bool _isListening;
            private LocationFix _lastNetworkFix;
            private readonly object _lock = new object();

            public NetworkListener(LocationServiceAndroid owner, Android.Locations.LocationManager locationManager)
            {
                _owner = owner;
                _locationManager = locationManager;
            }

            /// <summary>
            /// Throws InvalidOperationException while a previous run is active. Updates are
            /// delivered on the main looper, and the run ends with the first fix, a timeout null,
            /// or cancellation.
            /// </summary>
            public Task<LocationFix> Run()
            {
                _owner.Logger.Debug(Tag, "Run");

                lock (_lock)
                {
                    if (_isListening)
                    {
                        _owner.Logger.Error(Tag, "Listener is already running.");
                        throw new InvalidOperationException("Listener is already running");
                    }

                    _completionSource = new TaskCompletionSource<LocationFix>();
                    _isListening = true;
                    _lastNetworkFix = null;

                    _owner.Logger.Debug(Tag, $"Requesting location updates from provider \"{AndroidLocationProvider.Network}\"");

                    _locationManager.RequestLocationUpdates(AndroidLocationProvider.Network, 0, 0, this,  Looper.MainLooper);
                    

                    _timeoutCancellationTokenSource = new CancellationTokenSource();
                    var timeoutSource = _timeoutCancellationTokenSource;

                    Task.Delay(TimeSpan.FromSeconds(GetLocationTimedOut()), timeoutSource.Token).ContinueWith((t) =>
                    {
                        lock (_lock)
                        {
                            // The same guard as in GpsListener: only a timer that belongs to the
                            // current, still-listening run completes the task with null.
                            if (_isListening && t.IsCompleted && _timeoutCancellationTokenSource == timeoutSource)
                            {
                                _owner.Logger.Warn(Tag, "Timed out");
                                _completionSource.SetResult(null);
                                _completionSource = null;
                                _locationManager.RemoveUpdates(this);
                                _isListening = false;
                            }

                            timeoutSource.Dispose();
                            if (_timeoutCancellationTokenSource == timeoutSource)
                                _timeoutCancellationTokenSource = null;
                        }
                    });

                    return _completionSource.Task;
                }
            }

            /// <summary>
            /// Does nothing when the listener is idle. Cancelling the timer here lets its
            /// continuation dispose the token source under the lock.
            /// </summary>
            public void Cancel()
            {
                lock (_lock)
                {
                    if (!_isListening) return;

                    _locationManager.RemoveUpdates(this);
                    _isListening = false;
                    _completionSource.SetCanceled();
                    _completionSource = null;
                    _timeoutCancellationTokenSource.Cancel();
                }
            }

            #region ILocationListener members

            /// <summary>
            /// Any single non-mock update completes the run. No accuracy threshold or comparison is
            /// applied.
            /// </summary>
            public void OnLocationChanged(AndroidLocation location)
            {
                lock (_lock)
                {
                    _owner.Logger.Debug(Tag, "OnLocationChanged() entered.");

                    if (_isListening == false)
                    {
                        // This can happen if the fix is acquired at the same time the timeout completes.
                        _owner.Logger.Debug(Tag, "No longer listening. Doing nothing.");
                        return;
                    }

                    if (location.IsFromMockProvider)
                    {
                        _owner.Logger.Debug(Tag, $"Ignoring location from mock provider");
                        return;
                    }

                    var fix = CreateLocationFix(location);

                    _owner.Logger.Debug(Tag, $"This fix: {fix}");

                    // Updates are removed before completing the task, so no further callbacks for
                    // this run set the result again.
                    _locationManager.RemoveUpdates(this);
                    _isListening = false;
                    _completionSource.SetResult(fix);
                    _completionSource = null;
                    _timeoutCancellationTokenSource.Cancel();
                }
            }

            public void OnProviderDisabled(string provider)
            {
            }

            public void OnProviderEnabled(string provider)
            {
            }

            public void OnStatusChanged(string provider, [GeneratedEnum] Android.Locations.Availability status, Bundle extras)
            {
                _owner.Logger.Debug(Tag, $"OnStatusChanged: provider={provider}, status={status}");
            }

            #endregion
        }
    }
}
