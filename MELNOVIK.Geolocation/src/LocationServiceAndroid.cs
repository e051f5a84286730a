/*
 * Provides Android location fixes for the shared location service by overriding the base class's
 * provider checks and fix-acquisition hooks. GetInitialFix first tries a cached last-known
 * location that is no older than maxAge, and starts live listening only if none qualifies. GetFix
 * always listens live. Live listening goes through one GpsListener and one NetworkListener per
 * instance, each turning LocationManager callbacks into a Task that ends with a fix, with null on
 * timeout, or as cancelled. The first non-null result wins and both listeners are then cancelled.
 * Separate helpers report Wi-Fi state and the access points from the latest scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using MELNOVIK.AppServices;
using MELNOVIK.Geolocation;
using MELNOVIK.Platform;
using System.Threading;
using System.Net.NetworkInformation;
using Android.Net.Wifi;
using Android.Net;

namespace MELNOVIK.Geolocation
{
    /// <summary>
    /// Holds a single LocationManager that the two listeners share. Because each listener can run
    /// only once at a time, overlapping acquisitions on one instance collide in the listeners' Run
    /// methods.
    /// </summary>
    public class LocationServiceAndroid : LocationServiceBase, IDisposable
    {
        #region Members

        private const string Tag = "LocationServiceAndroid";
        /// <summary>
        /// Used only to check the location permission before each acquisition.
        /// </summary>
        private IPlatform _platform;
        private LocationManager _locationManager;
        private GpsListener _gpsListener;
        private NetworkListener _networkListener;

        #endregion

        #region Methods

        public LocationServiceAndroid(ILogger logger, IApiServiceFactory apiServiceFactory)
             : base(logger, apiServiceFactory)
        {
            var context = Android.App.Application.Context;
            // IPlatform is resolved from the SimpleIoc default container while the object is being
            // built, so it has to be registered before this constructor runs.
            _platform = SimpleIoc.Default.GetInstance<IPlatform>();
            _locationManager = (LocationManager)context.GetSystemService(Context.LocationService);
            // Both listeners receive the same LocationManager reference and keep it for their
            // whole lifetime, independent of the field that Dispose clears.
            _gpsListener = new GpsListener(this, _locationManager);
            _networkListener = new NetworkListener(this, _locationManager);
        }

        public void Dispose()
        {
            // After Dispose the manager and both listeners are null, so any further call to the
            // other members will fail. A running listener is cancelled and unregistered first.
            _gpsListener?.Cancel();
            _networkListener?.Cancel();
            _locationManager?.Dispose();
            _locationManager = null;
            _gpsListener = null;
            _networkListener = null;
        }

        /// <summary>
        /// Reports only whether the GPS provider is switched on. It does not check permission or
        /// whether a signal is available.
        /// </summary>
        protected override bool IsGpsEnabled()
        {
            return _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        #region Wifi MAC Address Array
        /// <summary>
        /// These static fields are shared by all instances and are replaced on every call to
        /// GetWifiMacAddress.
        /// </summary>
        private static WifiManager wifi = null;
        private static List<WifiMacAddressDetailsModel> wifiDetailsModels = null;

        protected override bool IsWifiEnabled()
        {
            // Only WifiState.Enabled counts as enabled, so the Enabling and Disabling states
            // return false. The Wi-Fi manager is looked up again on every call.
            return (Android.App.Application.Context.GetSystemService(Context.WifiService) as WifiManager).WifiState == WifiState.Enabled;
        }
        /// <summary>
        /// Subclasses BroadcastReceiver so that it can be registered for scan-result broadcasts.
        /// Its OnReceive body is empty.
        /// </summary>
        public class WifiReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
            }
        }

        /// <summary>
        /// An instance field, so each service instance registers its own receiver on its first
        /// GetWifiMacAddress call.
        /// </summary>
        private WifiReceiver wifiReceiver;
        /// <summary>
        /// Contains no await, so it runs synchronously and returns an already completed task. A new
        /// list is created on each call, which means lists returned earlier are not changed by
        /// later calls.
        /// </summary>
        protected override async Task<IList<WifiMacAddressDetailsModel>> GetWifiMacAddress()
        {
            wifiDetailsModels = new List<WifiMacAddressDetailsModel>();
            var context = Android.App.Application.Context;
            wifi = (WifiManager)context.GetSystemService(Context.WifiService);
            if (wifiReceiver == null)
            {
                wifiReceiver = new WifiReceiver();
                context.RegisterReceiver(wifiReceiver, new IntentFilter(WifiManager.ScanResultsAvailableAction));
            }
            // StartScan only begins a scan. The results read next are whatever the system already
            // holds, and the registered receiver does nothing with the broadcast. The receiver is
            // registered on the first call only and kept for later calls.
            wifi.StartScan();

            IList<ScanResult> wifiList = wifi.ScanResults;
            // If the system holds no scan results, the new empty list is returned.
            if (wifiList.Any())
            {
                foreach (ScanResult result in wifiList)
                {
                    // The currently connected access point is found by comparing each result's
                    // BSSID with the BSSID of the active connection. That one result is marked
                    // "Connected" and every other result gets an empty ConnectionState.
                    if (result.Bssid == wifi.ConnectionInfo.BSSID)
                    {
                        wifiDetailsModels.Add(new WifiMacAddressDetailsModel()
                        {
                            BSSID = result.Bssid,
                            SSID = result.Ssid,
                            ConnectionState = "Connected",
                        });
                    }
                    else
                    {
                        wifiDetailsModels.Add(new WifiMacAddressDetailsModel()
                        {
                            BSSID = result.Bssid,
                            SSID = result.Ssid,
                            ConnectionState = "",
                        });
                    }

                }
            }
            // The same list object is also stored in the static wifiDetailsModels field.
            return wifiDetailsModels;


        }
        #endregion


        /// <summary>
        /// True when either the GPS or the network provider is enabled. Permission is not
        /// considered here.
        /// </summary>
        protected override bool IsLocationServiceEnabledInDevice()
        {
            bool gpsStatus = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
            bool networkStatus = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

            if (gpsStatus || networkStatus)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Returns its outcome as a FixAcquisitionCompletedParams result and reports failures
        /// through that result, not as exceptions. The only exception that escapes is
        /// TaskCanceledException, which signals cancellation through ct.
        /// </summary>
        protected override async Task<FixAcquisitionCompletedParams> GetInitialFix(TimeSpan maxAge, bool preferGps,
            CancellationToken ct)
        {
            Logger.Debug(Tag, "GetInitialFix");
            Logger.Debug(Tag, "Checking for location permission...");
            bool hasPermission = await _platform.CheckLocationPermission();
            Logger.Debug(Tag, string.Format("hasPermission={0}", hasPermission));
            // Without permission, neither the cache nor the providers are touched.
            if (!hasPermission)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.ConfigurationInvalid, false);
            }
            try
            {
                // Throws LocationServicesUnavailableException when both providers are off. Any
                // other exception, for example from CreateLocationFix, becomes a Failure result.
                LocationFix fix = GetBestLastKnownLocation(maxAge, preferGps);
                if (fix != null)
                {
                    Logger.Debug(Tag, string.Format("Using last known location: {0}", fix));
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, fix);
                }
            }
            catch (LocationServicesUnavailableException)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.GeolocationServicesUnavailable, false);
            }
            catch (Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Failure, ex);
            }
            // Cancellation is checked only after the cache lookup, so a usable cached fix is
            // returned even if ct has already been cancelled.
            if (ct.IsCancellationRequested)
            {
                throw new TaskCanceledException();
            }
            Logger.Debug(Tag, "A usable cached fix was not available.");
            try
            {
                // By this point at least one provider was enabled during the cache lookup. When
                // preferGps is true and GPS is off, no listener is started, the loop is skipped,
                // and a Timeout result is returned.
                var runningTasks = new List<Task<LocationFix>>();
                if (_locationManager.IsProviderEnabled(LocationManager.GpsProvider))
                {
                    runningTasks.Add(_gpsListener.Run());
                }
                // Unlike GetFix, this path does not skip the network listener when Wi-Fi is
                // enabled. It adds the network listener whenever GPS is not preferred and the
                // network provider is on.
                if (!preferGps && _locationManager.IsProviderEnabled(LocationManager.NetworkProvider))
                {
                    runningTasks.Add(_networkListener.Run());
                }
                // If ct is already cancelled, Register runs the callback at once. Cancelling a
                // listener that is not running does nothing.
                ct.Register(() =>
                {
                    _gpsListener.Cancel();
                    _networkListener.Cancel();
                });
                LocationFix fix = null;
                // Task.WhenAny returns the first listener to finish. A null result (a timeout)
                // removes that task and the loop waits for the rest. For example, if the network
                // listener times out with null, the loop keeps waiting for GPS.
                while (fix == null && runningTasks.Count > 0)
                {
                    Task<LocationFix> completedTask = await Task.WhenAny(runningTasks);
                    runningTasks.Remove(completedTask);
                    // Awaiting a listener task that was cancelled throws TaskCanceledException,
                    // and that exception leaves the loop. After a non-null fix, both listeners are
                    // cancelled so that whichever is still running unregisters. The loop then ends
                    // without awaiting that cancelled task.
                    if (await completedTask != null)
                    {
                        fix = completedTask.Result;
                        _gpsListener.Cancel();
                        _networkListener.Cancel();
                    }
                }
                // Catches cancellation requested after every listener has already finished, for
                // example when both timed out with null.
                if (ct.IsCancellationRequested)
                {
                    throw new TaskCanceledException();
                }
                if (fix != null)
                {
                    Logger.Debug(Tag, string.Format("Initial fix acquired: {0}", fix));
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, fix);
                }
                Logger.Debug(Tag, "Failed to acquire a fix.");
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Timeout, false);
            }
            catch (LocationServicesUnavailableException)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.GeolocationServicesUnavailable, false);
            }
            catch (TaskCanceledException)
            {
                // Rethrown so that cancellation reaches the caller instead of being turned into a
                // Failure result by the general handler below.
                throw;
            }
            catch (Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Failure, ex);
            }
        }
        /// <summary>
        /// Like GetInitialFix but with no cache lookup. Failures come back as results, and only
        /// cancellation through ct is thrown.
        /// </summary>
        protected override async Task<FixAcquisitionCompletedParams> GetFix(bool preferGps, CancellationToken ct)
        {
            Logger.Debug(Tag, "GetFix");
            if (!(await _platform.CheckLocationPermission()))
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.ConfigurationInvalid, false);
            }
            try
            {
                var runningTasks = new List<Task<LocationFix>>();
                // The GPS listener is started whenever GPS is enabled, whatever the value of
                // preferGps.
                bool isGpsEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
                if (isGpsEnabled)
                {
                    runningTasks.Add(_gpsListener.Run());
                }

                bool isWifiEnabled = IsWifiEnabled();
                // The network listener is a candidate when GPS is not preferred, or when GPS is
                // preferred but switched off. For example, preferGps true with GPS off and the
                // network on, with Wi-Fi off, gives a network-only run.
                if (!preferGps || !isGpsEnabled)
                {
                    // With Wi-Fi enabled, the network listener is never started here. If GPS is
                    // also off, no task is queued.
                    if (_locationManager.IsProviderEnabled(LocationManager.NetworkProvider) && !isWifiEnabled)
                    {
                        runningTasks.Add(_networkListener.Run());
                    }
                }
                // This exception is caught below and turned into a GeolocationServicesUnavailable
                // result, with a warning logged.
                if (runningTasks.Count == 0)
                {
                    throw new LocationServicesUnavailableException("Both the network and gps providers are disabled.");
                }
                // Has the same cancellation wiring and first-non-null loop as GetInitialFix.
                ct.Register(() =>
                {
                    _gpsListener.Cancel();
                    _networkListener.Cancel();
                });
                LocationFix fix = null;
                while (fix == null && runningTasks.Count > 0)
                {
                    Task<LocationFix> completedTask = await Task.WhenAny(runningTasks);
                    runningTasks.Remove(completedTask);
                    if (await completedTask != null)
                    {
                        fix = completedTask.Result;
                        _gpsListener.Cancel();
                        _networkListener.Cancel();
                    }
                }
                if (ct.IsCancellationRequested)
                {
                    throw new TaskCanceledException();
                }
                if (fix != null)
                {
                    Logger.Debug(Tag, string.Format("Fix acquired: {0}", fix));
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, fix);
                }
                // The second argument is true only on this path, where the run ended without a fix
                // while Wi-Fi was enabled and so the network listener was skipped.
                if (isWifiEnabled)
                {
                    Logger.Debug(Tag, "Failed to acquire a fix. Network provider was not used because wi-fi is enabled.");
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Timeout, true);
                }
                Logger.Debug(Tag, "Failed to acquire a fix.");
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Timeout, false);
            }
            catch (LocationServicesUnavailableException ex)
            {
                Logger.Warn(Tag, ex.Message);
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.GeolocationServicesUnavailable, false);
            }
            catch (TaskCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Failure, ex);
            }
        }
        /// <summary>
        /// Listens to the GPS provider until the accuracy settles, then returns the best fix. The
        /// lock serialises main-looper callbacks, the thread-pool timeout continuation and Cancel
        /// calls from the acquisition methods or the ct callback.
        /// </summary>
        private class GpsListener : Java.Lang.Object, ILocationListener
        {
            #region Members

            private const string Tag = "LocationServiceAndroid.GpsListener";
            private readonly LocationServiceAndroid _owner;
            private readonly LocationManager _locationManager;
            private readonly object _lock = new object();
            /// <summary>
            /// A new source is made on each Run and cleared once it completes, so a finished task
            /// is never completed again.
            /// </summary>
            private TaskCompletionSource<LocationFix> _completionSource;

            private CancellationTokenSource _timeoutCancellationTokenSource;
            /// <summary>
            /// The central state flag: every method checks it under the lock, and each completing
            /// path clears it before the task result is set.
            /// </summary>
            private bool _isListening;
            private LocationFix _lastGpsFix;
            /// <summary>
            /// Counts fixes since the last significant accuracy gain. It resets to zero on a
            /// significant gain and on each Run.
            /// </summary>
            private int _consecutiveGpsFixesWithoutSignificantImprovement;

            #endregion

            #region Methods

            public GpsListener(LocationServiceAndroid owner, LocationManager locationManager)
            {
                _owner = owner;
                _locationManager = locationManager;
            }

            /// <summary>
            /// Throws InvalidOperationException if a run is already in progress. In the acquisition
            /// methods that exception becomes a Failure result.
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
                    _lastGpsFix = null;
                    _consecutiveGpsFixesWithoutSignificantImprovement = 0;
                    _owner.Logger.Debug(Tag, string.Format("Requesting location updates from provider \"{0}\"", LocationManager.GpsProvider));
                    // A minimum time and distance of zero ask for every update the provider
                    // produces. Passing the main looper delivers OnLocationChanged on the main
                    // thread.
                    _locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0, this, Looper.MainLooper);
                    _timeoutCancellationTokenSource = new CancellationTokenSource();
                    var timeoutSource = _timeoutCancellationTokenSource;
                    // The timeout length in seconds comes from
                    // LocationServiceBase.GetLocationTimedOut. A timeout completes the task with
                    // null, whatever fix _lastGpsFix holds at that moment.
                    Task.Delay(TimeSpan.FromSeconds(LocationServiceBase.GetLocationTimedOut()), timeoutSource.Token).ContinueWith(t =>
                    {
                        lock (_lock)
                        {
                            // This continuation also runs after the token is cancelled, because
                            // ContinueWith has no filter, and IsCompleted is true for a cancelled
                            // delay as well. A fix or a Cancel has already cleared _isListening, so
                            // only a real timeout completes the task with null. Either way the token
                            // source is disposed under the lock. A continuation from an earlier run
                            // leaves a later run alone.
                            if (_isListening && t.IsCompleted && _timeoutCancellationTokenSource == timeoutSource)
                            {
                                _owner.Logger.Warn(Tag, "Timed out");
                                _completionSource.SetResult(null);
                                _completionSource = null;
                                _locationManager.RemoveUpdates(this);
                                _isListening = false;
                            }
                            // The token source is disposed on every path, and cleared unless a
                            // later run has replaced it. Cancel and OnLocationChanged only call
                            // Cancel on it while listening, which is before this continuation has
                            // run.
                            timeoutSource.Dispose();
                            if (_timeoutCancellationTokenSource == timeoutSource)
                            {
                                _timeoutCancellationTokenSource = null;
                            }
                        }
                    });
                    return _completionSource.Task;
                }
            }

            /// <summary>
            /// Does nothing unless a run is active, so it is safe to call repeatedly and after a
            /// run has completed.
            /// </summary>
            public void Cancel()
            {
                lock (_lock)
                {
                    if (!_isListening)
                    {
                        return;
                    }
                    _locationManager.RemoveUpdates(this);
                    _isListening = false;
                    // Setting the task to Canceled makes awaiting completedTask in the
                    // acquisition loop throw. That is how external cancellation exits the loop and
                    // reaches the TaskCanceledException handler.
                    _completionSource.SetCanceled();
                    _completionSource = null;
                    _timeoutCancellationTokenSource.Cancel();
                }
            }

            #region ILocationListener implementation

            /// <summary>
            /// The first usable fix is only stored, so a result needs at least four callbacks: one
            /// to seed _lastGpsFix and three without significant improvement.
            /// </summary>
            public void OnLocationChanged(Location location)
            {
                lock (_lock)
                {
                    _owner.Logger.Debug(Tag, "OnLocationChanged");
                    if (!_isListening)
                    {
                        _owner.Logger.Debug(Tag, "No longer listening. Doing nothing.");
                        return;
                    }
                    // Mock locations are dropped before they reach the counter or _lastGpsFix.
                    if (location.IsFromMockProvider)
                    {
                        _owner.Logger.Debug(Tag, "Ignoring location from mock provider");
                        return;
                    }
                    LocationFix fix = LocationServiceAndroid.CreateLocationFix(location);
                    _owner.Logger.Debug(Tag, string.Format("This fix: {0}", fix));
                    if (_lastGpsFix == null)
                    {
                        _lastGpsFix = fix;
                        return;
                    }
                    // A lower Accuracy value is better, so a negative delta means the new fix
                    // improved.
                    int accuracyDelta = fix.Accuracy - _lastGpsFix.Accuracy;
                    bool isWorse = accuracyDelta > 0;
                    // Significant means an improvement of more than 20, or of at least 20% of the
                    // previous value. From 50 to 35 gives a delta of -15, which meets -10 (20% of
                    // 50). From 200 to 185 gives -15, which is neither below -20 nor at or below
                    // -40, so it is not significant.
                    bool isSignificantlyBetter = accuracyDelta < 0 && (accuracyDelta < -20 || accuracyDelta <= -0.2 * _lastGpsFix.Accuracy);
                    if (isSignificantlyBetter)
                    {
                        _lastGpsFix = fix;
                        _consecutiveGpsFixesWithoutSignificantImprovement = 0;
                        return;
                    }
                    // Fixes that are equal, slightly better or worse all count toward the limit.
                    _consecutiveGpsFixesWithoutSignificantImprovement++;
                    // The third non-significant fix ends the run. The result is the new fix unless
                    // it is worse than the stored one, in which case the stored fix is returned.
                    if (_consecutiveGpsFixesWithoutSignificantImprovement == 3)
                    {
                        if (!isWorse)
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
                            _completionSource.SetResult(_lastGpsFix);
                            _completionSource = null;
                            _timeoutCancellationTokenSource.Cancel();
                        }
                    }
                    else
                    {
                        // Below the limit, a slightly better or equal fix replaces the stored one,
                        // and a worse fix is discarded.
                        if (!isWorse)
                        {
                            _lastGpsFix = fix;
                        }
                    }
                }
            }

            /// <summary>
            /// The provider enable and disable callbacks are ignored. A run whose provider is
            /// switched off ends only by timeout or Cancel.
            /// </summary>
            public void OnProviderDisabled(string provider)
            {
            }

            public void OnProviderEnabled(string provider)
            {
            }

            /// <summary>
            /// Status changes are only logged.
            /// </summary>
            public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
            {
                _owner.Logger.Debug(Tag, string.Format("OnStatusChanged: provider={0}, status={1}", provider, status));
            }
            #endregion

            #endregion
        }
        /// <summary>
        /// Has the same Run, Cancel and timeout mechanics as GpsListener, but completes on the
        /// first non-mock network fix, with no accuracy settling.
        /// </summary>
        private class NetworkListener : Java.Lang.Object, ILocationListener
        {
            #region Members

            private const string Tag = "LocationServiceAndroid.NetworkListener";

            private readonly LocationServiceAndroid _owner;
            private readonly LocationManager _locationManager;
            private readonly object _lock = new object();

            private TaskCompletionSource<LocationFix> _completionSource;

            private CancellationTokenSource _timeoutCancellationTokenSource;
            private bool _isListening;
            private LocationFix _lastNetworkFix;

            #endregion

            #region Methods

            public NetworkListener(LocationServiceAndroid owner, LocationManager locationManager)
            {
                _owner = owner;
                _locationManager = locationManager;
            }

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
                    _owner.Logger.Debug(Tag, string.Format("Requesting location updates from provider \"{0}\"", LocationManager.NetworkProvider));
                    // Registers for every network-provider update, with callbacks on the main
                    // looper.
                    _locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 0, 0, this, Looper.MainLooper);
                    _timeoutCancellationTokenSource = new CancellationTokenSource();
                    var timeoutSource = _timeoutCancellationTokenSource;
                    // This continuation follows the same rules as GpsListener's. It completes with
                    // null only on a real timeout of the current run, and always disposes its own
                    // token source.
                    Task.Delay(TimeSpan.FromSeconds(LocationServiceBase.GetLocationTimedOut()), timeoutSource.Token).ContinueWith(t =>
                    {
                        lock (_lock)
                        {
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
                            {
                                _timeoutCancellationTokenSource = null;
                            }
                        }
                    });
                    return _completionSource.Task;
                }
            }

            /// <summary>
            /// Calling it when no run is active does nothing. During a run it marks the task as
            /// cancelled, so an await on it throws.
            /// </summary>
            public void Cancel()
            {
                lock (_lock)
                {
                    if (!_isListening)
                    {
                        return;
                    }
                    _locationManager.RemoveUpdates(this);
                    _isListening = false;
                    _completionSource.SetCanceled();
                    _completionSource = null;
                    _timeoutCancellationTokenSource.Cancel();
                }
            }

            #region ILocationListener implementation

            public void OnLocationChanged(Location location)
            {

                lock (_lock)
                {
                    _owner.Logger.Debug(Tag, "OnLocationChanged() entered.");
                    if (!_isListening)
                    {
                        _owner.Logger.Debug(Tag, "No longer listening. Doing nothing.");
                        return;
                    }
                    if (location.IsFromMockProvider)
                    {
                        _owner.Logger.Debug(Tag, "Ignoring location from mock provider");
                        return;
                    }
                    LocationFix fix = LocationServiceAndroid.CreateLocationFix(location);
                    _owner.Logger.Debug(Tag, string.Format("This fix: {0}", fix));
                    // The listener unregisters before completing, so later callbacks are not
                    // delivered. Any that were already queued are stopped by the _isListening
                    // check.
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

            public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
            {
                _owner.Logger.Debug(Tag, string.Format("OnStatusChanged: provider={0}, status={1}", provider, status));
            }
            #endregion

            #endregion
        }

        private static LocationFix CreateLocationFix(Location location)
        {
            // The age of a location is measured on the monotonic elapsed-realtime clock and
            // subtracted from local DateTime.Now. A location stamped 3,000,000,000 ns ago gives
            // 3000 ms, so Acquired is now minus 3 s. Convert.ToInt32 rounds the float accuracy to
            // the nearest integer, with halves going to the even number.
            var fix = new LocationFix
            {
                Acquired = DateTime.Now.Subtract(TimeSpan.FromMilliseconds((SystemClock.ElapsedRealtimeNanos() - location.ElapsedRealtimeNanos) / 1e6f)),
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                Speed = location.HasSpeed ? (double?)location.Speed : null,
                Accuracy = Convert.ToInt32( location.Accuracy ),
            };
            // Network fixes are tagged Beacons and GPS fixes are tagged Gps.
            if (location.Provider == LocationManager.NetworkProvider)
            {
                fix.Source = LocationSource.Beacons;
            }
            else if (location.Provider == LocationManager.GpsProvider)
            {
                fix.Source = LocationSource.Gps;
            }
            else
            {
                // Any other provider name throws. In the listeners this happens inside
                // OnLocationChanged, and in the cache lookup it becomes a Failure result.
                throw new NotImplementedException("Unexpected Android location provider: " +  location.Provider);
            }
            return fix;
        }

        /// <summary>
        /// Returns null when no cached location qualifies. The caller then falls through to live
        /// listening.
        /// </summary>
        private LocationFix GetBestLastKnownLocation(TimeSpan maxAge, bool preferGps)
        {
            Logger.Debug(Tag, "GetBestLastKnownLocation");
            bool isNetworkEnabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);
            bool isGpsEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
            // The acquisition methods catch this exception and turn it into a
            // GeolocationServicesUnavailable result.
            if (!isNetworkEnabled && !isGpsEnabled)
            {
                throw new LocationServicesUnavailableException("Both the network and gps providers are disabled.");
            }
            LocationFix bestFix = null;
            bool isWifiEnabled = IsWifiEnabled();
            // The cached network location is used only when GPS is not preferred and Wi-Fi is off,
            // the same condition that GetFix uses to start the network listener.
            if (isNetworkEnabled && !preferGps && !isWifiEnabled)
            {
                Location androidLocation = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                if (androidLocation != null && !androidLocation.IsFromMockProvider)
                {
                    LocationFix fix = CreateLocationFix(androidLocation);
                    // Cached locations older than maxAge are dropped. For example, a 90-second-old
                    // location is rejected when maxAge is 60 seconds.
                    if (fix.CalculateAge() <= maxAge)
                    {
                        bestFix = fix;
                    }
                }
            }
            // A cached GPS location is considered whenever GPS is enabled, even when preferGps is
            // false.
            if (isGpsEnabled)
            {
                Location androidLocation = _locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
                if (androidLocation != null && !androidLocation.IsFromMockProvider)
                {
                    LocationFix fix = CreateLocationFix(androidLocation);
                    if (fix.CalculateAge() <= maxAge)
                    {
                        if (bestFix == null)
                        {
                            bestFix = fix;
                        }
                        else
                        {
                            // When both cached fixes qualify, IsBetterFix decides whether the GPS
                            // fix replaces the network one. Otherwise the network fix is kept.
                            if (IsBetterFix(fix, bestFix))
                            {
                                bestFix = fix;
                            }
                        }
                    }
                }
            }
            return bestFix;
        }

        #endregion
    }

   
}
