/*
 * Obtains location fixes on Android by combining cached last-known positions with live GPS and
 * network listeners. GetInitialFix first tries getBestLastKnownLocation and starts listeners only
 * when no cached fix is recent enough, while GetFix always starts listeners. Each listener runs
 * one cycle at a time. A cycle registers for updates on the main looper and completes its task
 * with a fix, with null after a 60-second timeout, or as canceled. The caller races the listener
 * tasks with Task.WhenAny, takes the first non-null fix, and then cancels both listeners so the
 * other one stops receiving updates. Exceptions are turned into FixAcquisitionCompletedParams
 * results instead of being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Locations;
using Android.Runtime;
using MELNOVIK.Platform;
using MELNOVIK.AppServices;
using System.Threading;

namespace MELNOVIK.Geolocation
{
	/// <summary>
	/// Both listeners are created once, share _locationManager, and are reused by every fix
	/// request, so a new request can start a listener only after its previous run has settled.
	/// </summary>
	public class LocationProviderAndroid2 : LocationProvider2
	{
		const string TAG = "LocationProviderAndroid";

        LocationManager _locationManager;
		GpsListener _gpsListener;
		NetworkListener _networkListener;

		public LocationProviderAndroid2(ILogger logger, IApiServiceFactory apiServiceFactory)
			: base(logger, apiServiceFactory)
		{
			var context = Application.Context;
            _locationManager = context.GetSystemService(Context.LocationService) as LocationManager;

			_gpsListener = new GpsListener(this, _locationManager);
			_networkListener = new NetworkListener(this, _locationManager);
		}

		public override void Dispose()
		{
			logger.Debug(TAG, "Dispose() entered.");
            // Any running listener is cancelled and unregistered before the listeners are dropped.
            _gpsListener?.Cancel();
            _networkListener?.Cancel();
            _gpsListener = null;
            _networkListener = null;
			if (_locationManager != null)
			{
				// The manager is disposed only after both listeners have removed their updates
				// from it.
				_locationManager.Dispose();
				_locationManager = null;
			}
			base.Dispose();
		}

        protected override bool isGpsEnabled()
        {
            return _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        /// <summary>
        /// A cached fix no older than maxAge is returned at once; otherwise live listeners are
        /// raced. Example: with preferGps true, GPS off and network on, the cached lookup does not
        /// throw, no listener starts, the loop never runs and the result is TimedOut.
        /// </summary>
        protected override async Task<FixAcquisitionCompletedParams> GetInitialFix(TimeSpan maxAge, bool preferGps)
        {
			logger.Debug(TAG, "GetInitialFix() entered.");

			try
			{
				// Is there a cached fix that's good enough?
				var lastKnownLocationFix = getBestLastKnownLocation(maxAge, preferGps);
				if (lastKnownLocationFix != null)
				{
					logger.Debug(TAG, "Using last known location: " + lastKnownLocationFix.ToString());
					return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, lastKnownLocationFix);
				}
			}
			catch (LocationServicesUnavailableException)
			{
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.NoProvidersAvailable, false);
			}
			catch (Exception ex)
			{
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Error, ex);
			}

			// We couldn't find a cached location fix that was acceptable.  Get a fresh one...
			logger.Debug(TAG, "A usable cached fix was not available.");

            try
            {
				List<Task<LocationFix>> runningTasks = new List<Task<LocationFix>>();
				if (_locationManager.IsProviderEnabled(LocationManager.GpsProvider))
				{
					runningTasks.Add(_gpsListener.Run());
				}
				if (!preferGps && _locationManager.IsProviderEnabled(LocationManager.NetworkProvider))
				{
					runningTasks.Add(_networkListener.Run());
				}

                LocationFix fix = null;
                // A task that completes with null (a listener timeout) is dropped and the loop
                // waits on the rest. Example: if the network listener reports first, the loop ends
                // after one pass and GPS is cancelled.
                while ((fix == null) && (runningTasks.Count > 0))
				{
					var completedTask = await Task.WhenAny(runningTasks);
					runningTasks.Remove(completedTask);
					// Result is read only on the task WhenAny just returned, which has already
					// finished. Canceled tasks left in the list are never read because the loop
					// ends here.
					if (completedTask.Result != null)
					{
						fix = completedTask.Result;
						// Cancel does nothing for an idle listener, so both can be cancelled
						// whichever one won.
						_gpsListener.Cancel();
						_networkListener.Cancel();
					}
                }
                if (fix != null)
				{
					logger.Debug(TAG, "Initial fix acquired: " + fix.ToString());
					return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, fix);
				}
				else
				{
					logger.Debug(TAG, "Failed to acquire a fix.");
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.TimedOut, false);
				}
			}
            catch (LocationServicesUnavailableException)
			{
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.NoProvidersAvailable, false);
			}
			catch (Exception ex)
			{
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Error, ex);
			}
        }

        /// <summary>
        /// Unlike GetInitialFix, this starts listeners without consulting cached locations and
        /// reports NoProvidersAvailable when nothing could be started.
        /// </summary>
        protected override async Task<FixAcquisitionCompletedParams> GetFix(bool preferGps)
        {
			logger.Debug(TAG, "GetFix() entered.");

            try
            {
				List<Task<LocationFix>> runningTasks = new List<Task<LocationFix>>();

				// Attempt to acquire a GPS fix.
				var gpsEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
				if (gpsEnabled)
				{
					runningTasks.Add(_gpsListener.Run());
				}

				// Attempt to acquire a network fix.
				var isWifiEnabled = this.isWifiEnabled();
				// The network listener is tried when GPS is not preferred or GPS is off, and only
				// while Wi-Fi is disabled. Example: with preferGps true, GPS off, network on and
				// Wi-Fi off, only the network listener runs.
				if (!preferGps || !gpsEnabled)
				{
					// NB: it requires the same permissions as network
					if (_locationManager.IsProviderEnabled(LocationManager.NetworkProvider) && !isWifiEnabled)
					{
						runningTasks.Add(_networkListener.Run());
					}
				}

				// This is also reached when Wi-Fi is on and GPS is off, because the network
				// listener is skipped too. The throw is caught below and reported as
				// NoProvidersAvailable with a warning.
				if (runningTasks.Count == 0)
				{
					throw new LocationServicesUnavailableException("Both the network and gps providers are disabled.");
				}

                LocationFix fix = null;
                while ((fix == null) && (runningTasks.Count > 0))
				{
					var completedTask = await Task.WhenAny(runningTasks);
					runningTasks.Remove(completedTask);
					if (completedTask.Result != null)
					{
						fix = completedTask.Result;
                        _gpsListener.Cancel();
                        _networkListener.Cancel();
					}
                }
                
				if (fix != null)
                {
                    logger.Debug(TAG, "Fix acquired: " + fix.ToString());
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.Success, fix);
                }

				// e.g. in airports, etc., the network provider can fail.
				// if the wifi adapter is one, that's probably why.
				if (isWifiEnabled)
				{
					// Wi-Fi is enabled, so the network provider wasn't used.  Since it may have failed because
					// Wi-Fi is enabled, add something to the status message to that effect.
					logger.Debug(TAG, "Failed to acquire a fix. Network provider was not used because wi-fi is enabled.");
                    // The true flag is passed only on this branch, where Wi-Fi kept the network
                    // provider from running.
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.TimedOut, true);
				}
				else
				{
					// Wi-Fi wasn't enabled, so the only explanation is that one or
					// more of the providers really couldn't get a fix.
					logger.Debug(TAG, "Failed to acquire a fix.");
                    return new FixAcquisitionCompletedParams(FixAcquisitionResult.TimedOut, false);
				}
            }
            catch (LocationServicesUnavailableException ex)
            {
				logger.Warn(TAG, ex.Message);
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.NoProvidersAvailable, false);
			}
            catch (Exception ex)
            {
                return new FixAcquisitionCompletedParams(FixAcquisitionResult.Error, ex);
			}
        }

		/// <summary>
		/// Converts a platform Location into a LocationFix and accepts only the network and GPS
		/// providers.
		/// </summary>
		static LocationFix createLocationFix(Android.Locations.Location location)
		{
			var fix = new LocationFix();
			// The time of the fix comes from the elapsed-realtime clock, not from wall time. The
			// nanoseconds since the fix are divided by 1,000,000 to give milliseconds, which are
			// subtracted from now. Example: a current reading of 5,000,000,000 and a location
			// reading of 3,000,000,000 give 2000 ms, so Acquired is two seconds ago.
			fix.Acquired = DateTime.Now.Subtract(TimeSpan.FromMilliseconds((SystemClock.ElapsedRealtimeNanos() - location.ElapsedRealtimeNanos) / 1000000f));
			fix.Latitude = location.Latitude;
			fix.Longitude = location.Longitude;
			// Convert.ToInt32 rounds the float accuracy to the nearest integer, so 12.6 becomes
			// 13.
			fix.Accuracy = Convert.ToInt32(location.Accuracy);
			// Speed stays null when the location carries none.
			fix.Speed = location.HasSpeed ? location.Speed : (double?)null;

			if (location.Provider == LocationManager.NetworkProvider)
			{
				fix.Source = LocationSource.Network;
			}
			else if (location.Provider == LocationManager.GpsProvider)
			{
				fix.Source = LocationSource.Gps;
			}
			else
			{
				// In getBestLastKnownLocation this propagates to GetInitialFix, which maps it to
				// an Error result.
				throw new NotImplementedException(String.Format("Unexpected Android location provider: {0}", location.Provider));
			}

			return fix;
		}

        /// <summary>
        /// Returns the cached network or GPS fix no older than maxAge, or null if neither
        /// qualifies. Locations from mock providers are never used.
        /// </summary>
        LocationFix getBestLastKnownLocation(TimeSpan maxAge, bool preferGps)
        {
			logger.Debug(TAG, "getBestLastKnownLocation() entered.");

            var networkEnabled = _locationManager.IsProviderEnabled(LocationManager.NetworkProvider);
            var gpsEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
			// Throwing here, rather than returning null, lets the caller tell "no providers" apart
			// from "no recent fix".
			if (!networkEnabled && !gpsEnabled)
			{
				throw new LocationServicesUnavailableException("Both the network and gps providers are disabled.");
			}

            LocationFix bestFix = null;
            var isWifiEnabled = this.isWifiEnabled();

            // Check the position acquired by the network provider
            // Valid if the age is okay, since (by design) it's effectively a coarse fix
			if (networkEnabled && !preferGps && !isWifiEnabled)
			{
				// The network value is skipped when GPS is preferred or Wi-Fi is on, which matches
				// the Wi-Fi rule in GetFix.
				var location = _locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                if (location != null && location.IsFromMockProvider == false)
                {
				    var fix = createLocationFix(location);
				    // The age is based on Acquired from createLocationFix, and a fix exactly
				    // maxAge old still counts.
				    if (fix.CalculateAge() <= maxAge)
				    {
					    bestFix = fix;
				    }
                }
			}

			if (gpsEnabled)
			{
				var location = _locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
                if (location != null && location.IsFromMockProvider == false)
                {
				    var fix = createLocationFix(location);
				    if (fix.CalculateAge() <= maxAge)
				    {
					    // With no network fix, any fresh GPS fix is taken outright. Otherwise the
					    // GPS fix replaces the network fix only when isBetterFix(fix, bestFix)
					    // returns true.
					    if (bestFix == null)
					    {
						    bestFix = fix;
					    }
					    else if (isBetterFix(fix, bestFix))
					    {
						    // This GPS fix is more accurate than the one we got from the network provider,
						    // and it's within our age requirements.  There won't be a better one, so we're done.
						    bestFix = fix;
					    }
				    }
                }
			}

			return bestFix;
        }

		bool isWifiEnabled()
	    {
            var wifi = Android.App.Application.Context.GetSystemService(Context.WifiService) as Android.Net.Wifi.WifiManager;
			// Only the Enabled state counts. Enabling or Disabling returns false, which lets the
			// network provider run.
			return wifi.WifiState == Android.Net.WifiState.Enabled;
	    }

		/// <summary>
		/// Collects GPS updates until accuracy stops improving, then completes its task with the
		/// best fix. All state is guarded by _lock, because updates arrive on the main looper, the
		/// timeout continuation runs on the thread pool, and Cancel comes from the awaiting caller.
		/// </summary>
		class GpsListener : Java.Lang.Object, ILocationListener
		{
			const string TAG = "LocationProviderAndroid.GpsListener";

			LocationProviderAndroid2 owner;
            LocationManager locationManager;
			/// <summary>
			/// This is non-null only while _isListening is true, and every path that settles it
			/// sets it back to null.
			/// </summary>
			TaskCompletionSource<LocationFix> _completionSource;
			/// <summary>
			/// Belongs to the current run only. The timeout continuation compares against it to
			/// tell its own run apart from a later one.
			/// </summary>
			CancellationTokenSource _timeoutCancellationTokenSource;
			bool _isListening;
            /// <summary>
            /// Holds the best fix so far for the current run and is reset in Run.
            /// </summary>
            LocationFix _lastGpsFix;
			/// <summary>
			/// Counts fixes since the last significant accuracy gain; reaching 3 ends the run.
			/// </summary>
			int _ConsecutiveGpsFixesWithoutSignificantImprovement;
            object _lock = new object();

			public GpsListener(LocationProviderAndroid2 owner, LocationManager locationManager)
			{
				this.owner = owner;
                this.locationManager = locationManager;
			}

			public Task<LocationFix> Run()
			{
				owner.logger.Debug(TAG, "Run() entered");

                lock (_lock)
                {
				    // A second Run before the first one settles throws.
				    if (_isListening)
				    {
					    owner.logger.Error(TAG, "Listener is already running.");
					    throw new InvalidOperationException("Listener is already running");
				    }

				    _completionSource = new TaskCompletionSource<LocationFix>();
				    _isListening = true;
                    _lastGpsFix = null;
				    _ConsecutiveGpsFixesWithoutSignificantImprovement = 0;

				    owner.logger.Debug(TAG, String.Format("Requesting location updates from provider \"{0}\"", LocationManager.GpsProvider));
				    // Zero minimum time and distance ask for every update, and Looper.MainLooper
				    // delivers the callbacks on the main thread.
				    locationManager.RequestLocationUpdates(LocationManager.GpsProvider,
							                               0,
							                               0,
							                               this,
							                               Looper.MainLooper);

				    _timeoutCancellationTokenSource = new CancellationTokenSource();
				    var timeoutSource = _timeoutCancellationTokenSource;
				    // The continuation runs whether the delay finishes after 60 seconds or is
				    // cancelled by a settled fix or Cancel. The guard below decides whether it is
				    // a real timeout.
				    Task.Delay(TimeSpan.FromSeconds(60), timeoutSource.Token).ContinueWith(
					    t =>
					    {
#pragma warning disable 4014
						    lock (_lock)
						    {
							    // The timeout fires only while still listening. Cancel and a
							    // settled fix both clear _isListening first, so a late
							    // continuation cannot set a result on a source that was already
							    // completed. A continuation from an earlier run leaves a later run
							    // alone.
							    if (_isListening && t.IsCompleted && _timeoutCancellationTokenSource == timeoutSource)
							    {
								    owner.logger.Warn(TAG, "Timed out");
								    _completionSource.SetResult(null);
								    _completionSource = null;
								    locationManager.RemoveUpdates(this);
								    _isListening = false;
							    }
							    // Each continuation disposes only the source it captured, and
							    // clears the field only if no newer run has replaced it.
							    timeoutSource.Dispose();
							    if (_timeoutCancellationTokenSource == timeoutSource)
							    {
								    _timeoutCancellationTokenSource = null;
							    }
						    }
#pragma warning restore 4014
					    });

                    return _completionSource.Task;
                }
			}

			/// <summary>
			/// Stops updates and marks the task canceled. Awaiting that task then throws instead of
			/// yielding a fix.
			/// </summary>
			public void Cancel()
			{
				lock (_lock)
				{
					if (_isListening)
					{
						locationManager.RemoveUpdates(this);
						_isListening = false;
						_completionSource.SetCanceled();
						_completionSource = null;
						// Cancelling the delay wakes the timeout continuation, which then finds
						// _isListening false and only disposes its source.
						_timeoutCancellationTokenSource.Cancel();
					}
				}
			}

            /// <summary>
            /// See https://developer.android.com/reference/android/location/LocationListener.html
            /// </summary>
			public void OnLocationChanged(Android.Locations.Location location)
			{
				lock (_lock)
				{
                    owner.logger.Debug(TAG, "OnLocationChanged() entered.");

					// Callbacks that arrive after the run has settled are ignored.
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

					var thisFix = createLocationFix(location);
					owner.logger.Debug(TAG, "This fix: " + thisFix.ToString());

					// Let's see how this fix compares to the best fix we've seen so far, if any.
					if (_lastGpsFix == null)
					{
						_lastGpsFix = thisFix;
					}
					else
					{
						// Accuracy is a radius in metres, so a negative difference means this fix
						// is tighter.
						var accComparison = thisFix.Accuracy - _lastGpsFix.Accuracy;
						bool gotWorse = accComparison > 0;
						// A gain counts when it exceeds 20 or is at least 20 % of the previous
						// value. Example: 50 to 35 is -15, which is beyond -10 (20 % of 50), so it
						// counts and resets the counter. 200 to 185 is also -15, which is neither
						// beyond -20 nor -40, so it does not count.
						if ((accComparison < 0) && ((accComparison < -20) || (accComparison <= -0.2 * _lastGpsFix.Accuracy)))
						{
							_lastGpsFix = thisFix;
							_ConsecutiveGpsFixesWithoutSignificantImprovement = 0;
						}
						else
						{
							// Worse fixes also count toward the limit, and the counter resets only
							// on a significant gain.
							_ConsecutiveGpsFixesWithoutSignificantImprovement++;
							if (_ConsecutiveGpsFixesWithoutSignificantImprovement == 3)
							{
								// We've received three fixes without much improvement, so we've probably gone as far as we're going to go.
								if (!gotWorse)
								{
									locationManager.RemoveUpdates(this);
									_isListening = false;
									_completionSource.SetResult(thisFix);
									_completionSource = null;
									_timeoutCancellationTokenSource.Cancel();
								}
								else
								{
									locationManager.RemoveUpdates(this);
									_isListening = false;
									_completionSource.SetResult(_lastGpsFix);
									_completionSource = null;
									_timeoutCancellationTokenSource.Cancel();
								}
							}
							else
							{
								// A small gain or equal accuracy still replaces the stored fix
								// without resetting the counter, so _lastGpsFix tracks the newest
								// fix that is not worse.
								if (!gotWorse)
								{
									_lastGpsFix = thisFix;
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Disabling a provider mid-run does not end the run; only a fix, Cancel or the timeout
			/// settles it.
			/// </summary>
			public void OnProviderDisabled(string provider)
			{
			}

			public void OnProviderEnabled(string provider)
			{
			}

            /// <summary>
            /// See https://developer.android.com/reference/android/location/LocationListener.html
            /// </summary>
			public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
			{
				// Status changes are only logged and do not affect the run.
				owner.logger.Debug(TAG, string.Format("OnStatusChanged: provider={0}, status={1}", provider, status));
			}
		}

		/// <summary>
		/// Follows the same run, cancel and timeout rules as GpsListener, but finishes on the first
		/// non-mock network update without comparing accuracy.
		/// </summary>
		class NetworkListener : Java.Lang.Object, ILocationListener
		{
			const string TAG = "LocationProviderAndroid.NetworkListener";

            LocationProviderAndroid2 owner;
            LocationManager locationManager;
			TaskCompletionSource<LocationFix> _completionSource;
			CancellationTokenSource _timeoutCancellationTokenSource;
			bool _isListening;
            LocationFix _lastNetworkFix;
            object _lock = new object();

			public NetworkListener(LocationProviderAndroid2 owner, LocationManager locationManager)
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

				    owner.logger.Debug(TAG, String.Format("Requesting location updates from provider \"{0}\"", LocationManager.NetworkProvider));
				    locationManager.RequestLocationUpdates(LocationManager.NetworkProvider,
							                               0,
							                               0,
							                               this,
							                               Looper.MainLooper);

				    _timeoutCancellationTokenSource = new CancellationTokenSource();
				    var timeoutSource = _timeoutCancellationTokenSource;
				    Task.Delay(TimeSpan.FromSeconds(60), timeoutSource.Token).ContinueWith(
					    t =>
					    {
#pragma warning disable 4014
						    lock (_lock)
						    {
							    // As in GpsListener, a run is settled with null only if it is
							    // still listening and its own timer fired.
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
#pragma warning restore 4014
					    });

                    return _completionSource.Task;
                }
			}

			public void Cancel()
			{
				lock (_lock)
				{
					if (_isListening)
					{
						locationManager.RemoveUpdates(this);
						_isListening = false;
						_completionSource.SetCanceled();
						_completionSource = null;
						_timeoutCancellationTokenSource.Cancel();
					}
				}
			}

            /// <summary>
            /// See https://developer.android.com/reference/android/location/LocationListener.html
            /// </summary>
			public void OnLocationChanged(Android.Locations.Location location)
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

					var thisFix = createLocationFix(location);
					owner.logger.Debug(TAG, "This fix: " + thisFix.ToString());

					// The first usable network update ends the run immediately, and the timer is
					// cancelled so its continuation only disposes the source.
					locationManager.RemoveUpdates(this);
					_isListening = false;
					_completionSource.SetResult(thisFix);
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

            /// <summary>
            /// See https://developer.android.com/reference/android/location/LocationListener.html
            /// </summary>
			public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
			{
				owner.logger.Debug(TAG, string.Format("OnStatusChanged: provider={0}, status={1}", provider, status));
			}
		}
	}
}
