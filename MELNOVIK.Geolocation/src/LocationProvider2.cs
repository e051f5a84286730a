/*
 * Abstract location state machine that a platform subclass completes by supplying GetInitialFix,
 * GetFix and isGpsEnabled. Start asks for an initial fix and has the server validate it through
 * the mobile app service. That validation sets the boundary result and moves the provider to
 * Ready. User preferences and a player session ID then decide, through locationStrategyChanged,
 * whether the provider cycles between PreemptiveFix and Tracking on a cancellable timer.
 * PositionRequired serves on-demand fixes, and the client reports the server's verdict back
 * through PositionValidated or InvalidPosition, which match it against the stored best fix. All
 * shared state sits behind one lock, and every transition is published through StateChanged.
 */
using MELNOVIK.AppServices;
using MELNOVIK.Geoloc;
using MELNOVIK.Model.Geolocation;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Geolocation;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MELNOVIK.Geolocation {
	public abstract class LocationProvider2 : ILocationProvider, IDisposable {
		private const string TAG = "LocationProvider";
		readonly IApiServiceFactory apiServiceFactory;
		protected readonly ILogger logger;
		/// <summary>
		/// Guards every mutable field below; C# locks are reentrant, so Start can call Resume while
		/// already holding it.
		/// </summary>
		private object _lock = new object();
		private LocationProviderState _state;
		/// <summary>
		/// Server-derived boundary of the latest validated fix; reset to None whenever the provider
		/// stops or a fix fails, which makes currentLocationPref fall back to Ask.
		/// </summary>
		private BoundaryResult _boundaryResult;
		/// <summary>
		/// Fix stored by PositionRequired or a preemptive fix; its ValidUntil drives
		/// ValidPositionOnFile answers, tracking timeouts and the TTL sent with StateChanged.
		/// </summary>
		private LocationFix _currentBestFix;
		private UserLocationPrefs _userLocationPrefs;
		/// <summary>
		/// Tracking only starts while this has a value together with a Track preference.
		/// </summary>
		private int? _playerSessionID;
		/// <summary>
		/// Non-null only while runTrackingTimer is waiting; cancelling it ends the wait early
		/// without fetching a fix.
		/// </summary>
		private CancellationTokenSource _trackingCancellationToken;
		/// <summary>
		/// Number of upcoming GetFix calls that pass preferGps true; each PositionRequired fetch or
		/// preemptive fix uses one, and InvalidPosition resets it to 5.
		/// </summary>
		private int _preferGpsCount;
		public LocationProvider2(ILogger logger, IApiServiceFactory apiServiceFactory) {
			this.logger = logger;
			this.apiServiceFactory = apiServiceFactory;
		}

		/// <summary>
		/// Reads take the lock so callers on other threads see the value as last written under it.
		/// </summary>
		public LocationProviderState State {
			get {
				lock (_lock) {
					return _state;
				}
			}
		}

		public BoundaryResult BoundaryResult {
			get {
				lock (_lock) {
					return _boundaryResult;
				}
			}
		}

		public int? PlayerSessionID {
			get {
				lock (_lock) {
					return _playerSessionID;
				}
			}
			// Only a real change triggers locationStrategyChanged, called after leaving the lock;
			// assigning the same ID again does nothing.
			set {
				var changed = false;
				lock (_lock) {
					if (_playerSessionID != value) {
						_playerSessionID = value;
						changed = true;
					}
				}
				if (changed) {
					locationStrategyChanged();
				}
			}
		}

		public virtual void Dispose() {
		}

		/// <summary>
		/// Only a Stopped provider begins a new run; Paused is turned into Resume and any other
		/// state is left alone with a warning.
		/// </summary>
		public void Start() {
			lock (_lock) {
				if (_state != LocationProviderState.Stopped) {
					if (_state == LocationProviderState.Paused) {
						logger.Warn(TAG, $"Start() method called while state was {_state}. Resuming instead.");
						Resume();
					} else {
						logger.Warn(TAG, $"Start() method called while state was {_state}. Doing nothing.");
					}
					return;
				}

				// Captured so processInitialFix runs on the caller's synchronization context;
				// FromCurrentSynchronizationContext throws InvalidOperationException on a thread
				// that has none.
				var currentSyncContextScheduler = TaskScheduler.FromCurrentSynchronizationContext();
				changeState(LocationProviderState.Preparing);
				_boundaryResult = BoundaryResult.None;
				_currentBestFix = null;
				OnStateChanged();
				logger.Debug(TAG, $"Starting getInitialFix task...");
				// The initial fix may be up to ten minutes old; if the server rejects its age,
				// processInitialFix repeats this call with the MaxAge it returned.
				GetInitialFix(TimeSpan.FromMinutes(10), false).ContinueWith(
					t => processInitialFix(t.Result),
					CancellationToken.None,
					TaskContinuationOptions.None,
					currentSyncContextScheduler
				);
			}
		}

		public void Stop() {
			logger.Info(TAG, "Stop() entered.");
			lock (_lock) {
				// Any state ends in Stopped with boundary and best fix cleared; states outside
				// this list, Paused among them, only add a warning first.
				if (_state != LocationProviderState.Stopped &&
					_state != LocationProviderState.Preparing &&
					_state != LocationProviderState.Ready &&
					_state != LocationProviderState.Searching &&
					_state != LocationProviderState.Unavailable &&
					_state != LocationProviderState.TimedOut &&
					_state != LocationProviderState.AcquiringPosition &&
					_state != LocationProviderState.Tracking &&
					_state != LocationProviderState.PreemptiveFix
					) {
					logger.Warn(TAG, $"Stop(): State {_state} needs to be handled.");
				}

				// Cancelling ends a running tracking timer without triggering another fix.
				if (_trackingCancellationToken != null) {
					_trackingCancellationToken.Cancel();
				}
				changeState(LocationProviderState.Stopped);
				_boundaryResult = BoundaryResult.None;
				_currentBestFix = null;
				OnStateChanged();
			}
		}

		public void Pause() {
			logger.Debug(TAG, "Pause() entered");
			lock (_lock) {
				if (_state == LocationProviderState.Paused) {
					logger.Debug(TAG, "Provider is already paused. Doing nothing.");
					return;
				}

				if (_state == LocationProviderState.Stopped) {
					logger.Debug(TAG, "Provider is stopped. Doing nothing.");
					return;
				}

				// Unlike Stop, Pause keeps the boundary and best fix, so Resume can go straight
				// back to Ready.
				if (_trackingCancellationToken != null) {
					_trackingCancellationToken.Cancel();
				}
				changeState(LocationProviderState.Paused);
				OnStateChanged();
			}
		}

		public void Resume() {
			logger.Debug(TAG, "Resume() entered");
			lock (_lock) {
				if (_state != LocationProviderState.Paused) {
					logger.Debug(TAG, $"Provider state is {_state}. Doing nothing.");
					return;
				}

				// Resume re-enters at Ready, then lets locationStrategyChanged decide, after the
				// lock is released, whether a preemptive fix should start.
				changeState(LocationProviderState.Ready);
				OnStateChanged();
			}
			locationStrategyChanged();
		}

		/// <summary>
		/// New preferences apply at once: a switch to or from Track can start a preemptive fix or
		/// end tracking.
		/// </summary>
		public void SetUserLocationPrefs(UserLocationPrefs value) {
			lock (_lock) {
				_userLocationPrefs = value;
			}
			locationStrategyChanged();
		}

		/// <summary>
		/// Polls every 200 ms and returns the first state that differs from oldState; there is no
		/// timeout, so it keeps waiting as long as the state stays oldState.
		/// </summary>
		public async Task<LocationProviderState> WaitForStateChange(LocationProviderState oldState) {
			LocationProviderState state;
			lock (_lock) {
				state = _state;
			}
			while (state == oldState) {
				await Task.Delay(200);
				lock (_lock) {
					state = _state;
				}
			}
			return state;
		}

		/// <summary>
		/// Every exception raised in the body, including the InvalidOperationExceptions thrown by
		/// the state switch, is caught below and returned inside a PositionRequiredResponse, so
		/// callers get a response rather than an exception.
		/// </summary>
		public async Task<PositionRequiredResponse> PositionRequired() {
			try {
				// wait for states Preparing and PreemptiveFix to change
				await WaitForStateChange(LocationProviderState.Preparing);
				// The waits run in order, so a provider passing from Preparing through
				// PreemptiveFix to Ready is waited out completely.
				await WaitForStateChange(LocationProviderState.PreemptiveFix);

				Task<FixAcquisitionCompletedParams> getFix = null;
				FixAcquisitionCompletedParams p = null;
				lock (_lock) {
					switch (_state) {
						case LocationProviderState.Preparing:
						case LocationProviderState.PreemptiveFix:
							// Ooops... It seems very unlikely that WaitForStateChange() would return any
							// state other than Ready or Tracking. However, let's make sure we handle it
							// just in case.
							return null;
						case LocationProviderState.Stopped:
						case LocationProviderState.Paused:
							logger.Error(TAG, "PositionRequired() called while in state " + _state.ToString());
							throw new InvalidOperationException("Provider is not started.");
						case LocationProviderState.AcquiringPosition:
							logger.Error(TAG, "PositionRequired() called while in state " + _state.ToString());
							throw new InvalidOperationException("Provider is already in the process of acquiring a position.");
						case LocationProviderState.Searching:
						case LocationProviderState.Unavailable:
						case LocationProviderState.TimedOut:
						case LocationProviderState.Ready:
						case LocationProviderState.Tracking:
							// A stored fix is reused only if it expires more than 500 ms from now;
							// e.g. a ValidUntil 400 ms away falls through and a new fix is
							// fetched.
							if (_currentBestFix != null) {
								if (_currentBestFix.ValidUntil.HasValue &&
									_currentBestFix.ValidUntil.Value > DateTime.Now.Add(TimeSpan.FromMilliseconds(500))) {
									logger.Debug(TAG, "Returning ValidPositionOnFile");
									return new PositionRequiredResponse(PositionRequiredResult.ValidPositionOnFile);
                                }
							}
							// Without preferences, or when the preference for the current boundary
							// is Ask, the client must supply the position itself and no fix is
							// requested.
							if (_userLocationPrefs == null || _userLocationPrefs[_boundaryResult] == LocationPrefOption.Ask) {
								return new PositionRequiredResponse(PositionRequiredResult.ManualPositionRequired);
							}
							changeState(LocationProviderState.AcquiringPosition);
							OnStateChanged();
							// A pending tracking timer is cancelled so it can't start a preemptive
							// fix while this required fix is in progress.
							if (_trackingCancellationToken != null) {
								_trackingCancellationToken.Cancel();
							}
							var preferGps = _preferGpsCount > 0;
							if (preferGps) {
								_preferGpsCount--;
							}
							// GetFix is started inside the lock but awaited after leaving it, so
							// the lock is not held across the fix.
							getFix = GetFix(preferGps);
							break;
						default:
							logger.Error(TAG, "Unsupported state: " + _state.ToString());
							throw new InvalidOperationException("Unsupported state: " + _state.ToString());
					}
				}

				logger.Debug(TAG, "Awaiting GetFix()...");
				p = await getFix;

				lock (_lock) {
					// Stop or Pause during the await move the state away from AcquiringPosition;
					// the fix is then discarded and Canceled returned.
					if (_state != LocationProviderState.AcquiringPosition) {
						logger.Warn(TAG, $"State changed to {_state} while awaiting GetFix().");
						return new PositionRequiredResponse(PositionRequiredResult.Canceled);
                    }

                    switch (p.Result) {
                        case FixAcquisitionResult.Success:
							// This method sets no ValidUntil on the new best fix;
							// PositionValidated or InvalidPosition set it once the client reports
							// the server's verdict.
							var position = new Position {
								Age = p.Fix.CalculateAge(),
								Accuracy = p.Fix.Accuracy,
								Latitude = p.Fix.Latitude,
								Longitude = p.Fix.Longitude,
								Speed = p.Fix.Speed
							};
							changeState(LocationProviderState.Ready);
							_currentBestFix = p.Fix;
							OnStateChanged();
							return new PositionRequiredResponse(PositionRequiredResult.PositionAcquired, position, null);
						// Each failure result clears boundary and best fix, so currentLocationPref
						// falls back to Ask until a new validated fix arrives.
						case FixAcquisitionResult.Error:
							logger.Error(TAG, $"Error acquiring required fix: {p.Error}: {p.Error.Message}");
							changeState(LocationProviderState.Unavailable);
							_boundaryResult = BoundaryResult.None;
							_currentBestFix = null;
							OnStateChanged();
							return new PositionRequiredResponse(p.Error);
						case FixAcquisitionResult.NoProvidersAvailable:
							logger.Error(TAG, $"Required fix failed: no providers available.");
							changeState(LocationProviderState.Searching);
							_boundaryResult = BoundaryResult.None;
							_currentBestFix = null;
							OnStateChanged();
							return new PositionRequiredResponse(PositionRequiredResult.StateMachineError);
						case FixAcquisitionResult.TimedOut:
							logger.Error(TAG, "Required fix timed out.");
							changeState(LocationProviderState.TimedOut);
							_boundaryResult = BoundaryResult.None;
							_currentBestFix = null;
							OnStateChanged();
							if (p.RecommendDisableWifi) {
								// wifi location might be killing this, so recommend they disable wifi
								return new PositionRequiredResponse(PositionRequiredResult.DisableWifi);
							} else {
								return new PositionRequiredResponse(PositionRequiredResult.TimedOut);
							}
						// This throw is caught by the outer handler and returned as a response.
						default:
							logger.Error(TAG, $"Unsupported FixAcquisitionResult: " + p.Result.ToString());
							changeState(LocationProviderState.Unavailable);
							_boundaryResult = BoundaryResult.None;
							_currentBestFix = null;
							OnStateChanged();
							throw new InvalidOperationException($"Unsupported FixAcquisitionResult: " + p.Result.ToString());
					}
				}
			} catch (Exception ex) {
				logger.Error(TAG, $"Error in {nameof(PositionRequired)}(): {ex.GetType().Name}: {ex.Message}");
				return new PositionRequiredResponse(ex);
			}
		}

		public void PositionValidated(Position position, PositionValidation validation) {
			if (position == null) throw new ArgumentNullException(nameof(position));
			if (validation == null) throw new ArgumentNullException(nameof(validation));
			logger.Debug(TAG, "PositionValidated() entered");
			lock (_lock) {
				// A report applies only if Latitude, Longitude and Accuracy equal the stored best
				// fix exactly; a report for any other fix, or when none is stored, is ignored.
				if (_currentBestFix == null ||
					_currentBestFix.Latitude != position.Latitude ||
					_currentBestFix.Longitude != position.Longitude ||
					_currentBestFix.Accuracy != position.Accuracy) {
					logger.Warn(TAG, "The validated position does not match _currentBestFix");
					return;
				}
				_currentBestFix.Validation = validation;
				logger.Debug(TAG, "PositionValidated(): " + _currentBestFix.Validation.ToString());
				if (validation.ValidFor.HasValue) {
					// ValidFor is relative to the report; e.g. 90 seconds sets ValidUntil to now
					// plus 90 s, while null leaves no expiry, so PositionRequired won't reuse the
					// fix.
					_currentBestFix.ValidUntil = DateTime.Now.Add(validation.ValidFor.Value);
				} else {
					_currentBestFix.ValidUntil = null;
				}
				// Recomputes the boundary and chooses Tracking or Ready from the preferences.
				processCurrentBestFixValidation();
			}
		}

		public InvalidPositionAction InvalidPosition(Position position, PositionValidation validation) {
			if (position == null) throw new ArgumentNullException(nameof(position));
			if (validation == null) throw new ArgumentNullException(nameof(validation));
			logger.Debug(TAG, "InvalidPosition() entered");
			var result = InvalidPositionAction.None;
			lock (_lock) {
				if (_currentBestFix == null ||
					_currentBestFix.Latitude != position.Latitude ||
					_currentBestFix.Longitude != position.Longitude ||
					_currentBestFix.Accuracy != position.Accuracy) {
					logger.Warn(TAG, "The validated position does not match _currentBestFix");
				} else {
					_currentBestFix.Validation = validation;
					logger.Debug(TAG, "InvalidPosition(): " + _currentBestFix.Validation.ToString());
					// An age failure keeps the current boundary and asks the client for a fresh
					// fix.
					if (!validation.IsAgeValid) {
						_currentBestFix.ValidUntil = null;
						result = InvalidPositionAction.TriggerPreemptiveFix;
					} else {
						if (validation.ValidFor.HasValue) {
							_currentBestFix.ValidUntil = DateTime.Now.Add(validation.ValidFor.Value);
						} else {
							_currentBestFix.ValidUntil = null;
						}
						_boundaryResult = calculateBoundaryResult(validation);
						if (_boundaryResult == BoundaryResult.Near &&
							_currentBestFix.Source == LocationSource.NetworkBasedLocation &&
							!validation.IsAccuracyValid) {
							// there is a bizzare condition where Google (and others) align the device at an arbitrary point
							// in the field when the accuracy is way off. In this case, we will request updates preferring GPS.
							_preferGpsCount = 5;
							// Without GPS enabled the client is told GpsDisabled instead, though
							// the next five fix requests still pass preferGps.
							if (isGpsEnabled()) {
								// tell the client to get a fresh fix
								result = InvalidPositionAction.TriggerPreemptiveFix;
							} else {
								result = InvalidPositionAction.GpsDisabled;
							}
						}
						// Runs for every age-valid report, the GPS case included, so the tracking
						// state follows the new boundary.
						processCurrentBestFixValidation();
					}
				}
			}
			logger.Debug(TAG, "InvalidPosition() returning " + result.ToString());
			return result;
		}

		public event EventHandler<LocationProviderStateChangeEventArgs> StateChanged;
		/// <summary>
		/// Every caller in this class holds _lock, so subscribers run while it is held. TTL, Source
		/// and Position are filled only while the best fix's ValidUntil is in the future; e.g.
		/// ValidUntil 45 s ahead gives a TTL of about 45 s and Position as latitude, longitude and
		/// accuracy separated by spaces.
		/// </summary>
		private void OnStateChanged() {
			var args = new LocationProviderStateChangeEventArgs {
				State = _state,
				Boundary = _boundaryResult
			};
			if (_currentBestFix != null && _currentBestFix.ValidUntil.HasValue && _currentBestFix.ValidUntil.Value > DateTime.Now) {
				args.TTL = _currentBestFix.ValidUntil - DateTime.Now;
				args.Source = _currentBestFix.Source;
				args.Position = $"{_currentBestFix.Latitude} {_currentBestFix.Longitude} {_currentBestFix.Accuracy}";
			} else {
				args.TTL = null;
				args.Source = null;
				args.Position = null;
			}
			StateChanged?.Invoke(this, args);
		}

		/// <summary>
		/// Republishes the current snapshot without changing anything, so a subscriber can get it
		/// on demand.
		/// </summary>
		public void RequestState() {
			lock (_lock) {
				OnStateChanged();
			}
		}

		/// <summary>
		/// Implemented per platform; InvalidPosition uses it to choose between TriggerPreemptiveFix
		/// and GpsDisabled.
		/// </summary>
		protected abstract bool isGpsEnabled();

		/// <summary>
		/// This method cannot access the _lock object and therefore should be static. This is to prevent deadlocks
		/// </summary>
		/// <param name="fix"></param>
		protected static bool isBetterFix(LocationFix fix, LocationFix currentBestFix) {
			if (fix == null) throw new ArgumentNullException(nameof(fix));
			if (currentBestFix == null) throw new ArgumentNullException(nameof(currentBestFix));

			// Acquired times decide first: more than a minute newer returns true, more than a
			// minute older returns false. Within that minute, a smaller Accuracy value returns
			// true; otherwise a later fix returns true if its Accuracy isn't larger, or is larger
			// by at most 50 from the same source. E.g. 30 s newer, Accuracy 80 against 40, same
			// source: delta 40, so true.
			var timeDelta = fix.Acquired - currentBestFix.Acquired;
			bool isNewer = timeDelta > TimeSpan.FromMinutes(1);
			bool isOlder = timeDelta < TimeSpan.FromMinutes(-1);
			bool isSignificantlyNewer = timeDelta > TimeSpan.Zero;
			if (isNewer) {
				return true;
			}
			if (isOlder) {
				return false;
			}
			var accuracyDelta = fix.Accuracy - currentBestFix.Accuracy;
			bool isMoreAccurate = accuracyDelta > 0;
			bool isLessAccurate = accuracyDelta < 0;
			bool isSignificantlyLessAccurate = accuracyDelta > 50;
			bool isSameSource = fix.Source == currentBestFix.Source;
			if (isLessAccurate) {
				return true;
			}
			if (isSignificantlyNewer && !isMoreAccurate) {
				return true;
			}
			if (isSignificantlyNewer && !isSignificantlyLessAccurate && isSameSource) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Implemented per platform; both complete with a FixAcquisitionCompletedParams whose
		/// Result decides whether this class reads its Fix or its Error.
		/// </summary>
		protected abstract Task<FixAcquisitionCompletedParams> GetInitialFix(TimeSpan maxAge, bool preferGps);
		protected abstract Task<FixAcquisitionCompletedParams> GetFix(bool preferGps);

		/// <summary>
		/// _lock *must* be held when calling this method
		/// </summary>
		/// <param name="newState"></param>
		private void changeState(LocationProviderState newState) {
			// Only records and logs the new state; callers raise StateChanged themselves through
			// OnStateChanged, even when the state did not change.
			if (newState != _state) {
				var oldState = _state;
				_state = newState;
				logger.Debug(TAG, $"State changed to {newState} (was {oldState}).");
			}
		}

		/// <summary>
		/// Runs as the GetInitialFix continuation on the captured context. Failure results end in
		/// Unavailable, Searching or TimedOut; a success is sent to the server, and only a provider
		/// still Preparing takes the outcome, so a Stop during the request wins.
		/// </summary>
		private async void processInitialFix(FixAcquisitionCompletedParams prms) {
			if (prms.Result != FixAcquisitionResult.Success) {
				switch (prms.Result) {
					case FixAcquisitionResult.Error:
						logger.Error(TAG, $"Error acquiring initial fix: {prms.Error}: {prms.Error.Message}");
						break;
					case FixAcquisitionResult.NoProvidersAvailable:
						logger.Error(TAG, $"Initial fix failed: no providers available.");
						break;
					case FixAcquisitionResult.TimedOut:
						logger.Error(TAG, "Initial fix timed out.");
						break;
				}
				lock (_lock) {
					switch (prms.Result) {
						case FixAcquisitionResult.Error:
							logger.Error(TAG, $"Error acquiring initial fix: {prms.Error}: {prms.Error.Message}");
							changeState(LocationProviderState.Unavailable);
							break;
						case FixAcquisitionResult.NoProvidersAvailable:
							logger.Error(TAG, $"Initial fix failed: no providers available.");
							changeState(LocationProviderState.Searching);
							break;
						case FixAcquisitionResult.TimedOut:
							logger.Error(TAG, "Initial fix timed out.");
							changeState(LocationProviderState.TimedOut);
							break;
					}
					_boundaryResult = BoundaryResult.None;
					_currentBestFix = null;
					OnStateChanged();
				}
				return;
			}

			var position = new Position {
				Age = prms.Fix.CalculateAge(),
				Accuracy = prms.Fix.Accuracy,
				Latitude = prms.Fix.Latitude,
				Longitude = prms.Fix.Longitude,
				Speed = prms.Fix.Speed
			};
			prms.Fix.Validation = null;
			prms.Fix.ValidUntil = null;

			try {
				// The await below runs outside the lock, so Stop or Pause can change the state
				// meanwhile; the state is checked again afterwards.
				var apiService = apiServiceFactory.CreateMobileAppService();
				var args = new ValidatePositionArgs {
					Position = position
				};
				ValidatePositionResp resp = await apiService.ValidatePosition(args);
				prms.Fix.Validation = resp.Validation;
				if (resp.Validation.ValidFor.HasValue) {
					prms.Fix.ValidUntil = DateTime.Now.Add(resp.Validation.ValidFor.Value);
				} else {
					prms.Fix.ValidUntil = null;
				}
			} catch (Exception ex) {
				logger.Error(TAG, "Error calling service method ValidatePosition: " + ex.GetType().Name + ": " + ex.Message);
				// A service failure stops the provider only if it is still Preparing; Start must
				// then be called again.
				lock (_lock) {
					if (_state == LocationProviderState.Preparing) {
						changeState(LocationProviderState.Stopped);
						_boundaryResult = BoundaryResult.None;
						_currentBestFix = null;
						OnStateChanged();
					}
				}
				return;
			}

			lock (_lock) {
				if (_state != LocationProviderState.Preparing) {
					logger.Warn(TAG, $"{nameof(processInitialFix)}() method called while state was {_state}. Doing nothing.");
					return;
				}
				logger.Debug(TAG, $"{nameof(processInitialFix)}(), Fix.Validation: " + prms.Fix.Validation.ToString());
				// The provider stays Preparing while the retry with the server's MaxAge runs.
				if (!prms.Fix.Validation.IsAgeValid) {
					logger.Debug(TAG, $"Validation failed because the fix was too old. Will try again using max age of {prms.Fix.Validation.MaxAge}.");
					var currentSyncContextScheduler = TaskScheduler.FromCurrentSynchronizationContext();
					logger.Debug(TAG, $"Starting getInitialFix task...");
					GetInitialFix(prms.Fix.Validation.MaxAge, false).ContinueWith(
						t => processInitialFix(t.Result),
						CancellationToken.None,
						TaskContinuationOptions.None,
						currentSyncContextScheduler
					);
				} else {
					// calculateBoundaryResult only returns InsideFar, InsideNear, Near or Outside,
					// so one branch below always reaches Ready. The best fix is cleared but the
					// boundary kept, so PositionRequired still looks up the preference without
					// reporting this fix as on file.
					_boundaryResult = calculateBoundaryResult(prms.Fix.Validation);
					if (_boundaryResult == BoundaryResult.InsideFar || _boundaryResult == BoundaryResult.InsideNear) {
						// provider is ready so the client can trigger a preemptive fix if the user
						// is part of an active match
						changeState(LocationProviderState.Ready);
						_currentBestFix = null;
						OnStateChanged();
						return;
					}
					if (_boundaryResult == BoundaryResult.Near) {
						// we need to track the position now because the user personal settings need to be evaluated
						// and the OS will not restart location updating if we come within the bounds.
						changeState(LocationProviderState.Ready);
						_currentBestFix = null;
						OnStateChanged();
						return;
					}
					if (_boundaryResult == BoundaryResult.Outside) {
						// Nothing needs to be done until the provider is inside the boundary
						changeState(LocationProviderState.Ready);
						_currentBestFix = null;
						OnStateChanged();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Valid with ValidFor 45 s gives InsideNear; valid with ValidFor 5 min or null gives
		/// InsideFar; invalid with valid accuracy gives Outside; invalid with invalid accuracy
		/// gives Near. Callers must check IsAgeValid first or this throws.
		/// </summary>
		private static BoundaryResult calculateBoundaryResult(PositionValidation positionValidation) {
			if (!positionValidation.IsAgeValid) {
				throw new InvalidOperationException("Cannot calculate boundary result when position age is invalid.");
			}

			if (positionValidation.IsValid) {
				/*-- If the position is valid and ValidFor is null, it is because the 
				 * position requirement does not have a maximum age. So, boundary result
				 * is simply InsideFar.
				 * ---*/
				if (positionValidation.ValidFor != null && positionValidation.ValidFor < TimeSpan.FromMinutes(1)) {
					// the position required soon expires so we want to use Near location prefs instead of InsideFar
					return BoundaryResult.InsideNear;
				}
				return BoundaryResult.InsideFar;
			}

			// the remaining scenarios are all outside the boundary so we want to return one of two options
			if (positionValidation.IsAccuracyValid) {
				return BoundaryResult.Outside;
			}
			return BoundaryResult.Near;
		}

		// _lock *must* be held when calling this method
		private LocationPrefOption currentLocationPref() {
			var option = LocationPrefOption.Ask;
			if (_boundaryResult != BoundaryResult.None && _userLocationPrefs != null) {
				switch (_boundaryResult) {
					case BoundaryResult.Outside:
						option = _userLocationPrefs.Outside;
						break;
					case BoundaryResult.Near:
						option = _userLocationPrefs.Near;
						break;
					case BoundaryResult.InsideNear:
						option = _userLocationPrefs.InsideNear;
						break;
					case BoundaryResult.InsideFar:
						option = _userLocationPrefs.Inside;
						break;
				}
			}
			return option;
		}

		/// <summary>
		/// Tracking starts only from Ready, through a preemptive fix, and only with a Track
		/// preference and a session ID; otherwise a Tracking provider returns to Ready and its
		/// timer is cancelled. A preemptive fix already in flight is not interrupted here.
		/// </summary>
		private void locationStrategyChanged() {
			lock (_lock) {
				logger.Info(TAG, nameof(locationStrategyChanged)+"()");
				if (currentLocationPref() == LocationPrefOption.Track && _playerSessionID.HasValue) {
					// we should be tracking
					if (_state == LocationProviderState.Ready) {
						// we are in a state where we can start tracking
						acquirePreemptiveFix();
					}
				} else {
					// we should not be tracking
					if (_state == LocationProviderState.Tracking) {
						// if we are currently tracking, cancel timer and return to Ready
						changeState(LocationProviderState.Ready);
						OnStateChanged();
						if (_trackingCancellationToken != null) {
							_trackingCancellationToken.Cancel();
						}
					}
				}
			}
		}

		/// <summary>
		/// Both callers hold _lock. Each call uses one preferGps credit and hands the result to
		/// processPreemptiveFix on the captured synchronization context.
		/// </summary>
		private void acquirePreemptiveFix() {
			logger.Debug(TAG, nameof(acquirePreemptiveFix) + "() entered");
			changeState(LocationProviderState.PreemptiveFix);
			OnStateChanged();
			var currentSyncContextScheduler = TaskScheduler.FromCurrentSynchronizationContext();

			logger.Debug(TAG, $"Acquiring a preemptive fix...");
			var preferGps = _preferGpsCount > 0;
			if (preferGps) {
				_preferGpsCount--;
			}

			GetFix(preferGps).ContinueWith(
				t => processPreemptiveFix(t.Result),
				CancellationToken.None,
				TaskContinuationOptions.None,
				currentSyncContextScheduler
			);
		}

		private async void processPreemptiveFix(FixAcquisitionCompletedParams prms) {
			logger.Debug(TAG, nameof(processPreemptiveFix) + "() entered");
			lock (_lock) {
				// Stop or Pause may have moved the state while the fix ran; the result is then
				// dropped.
				if (_state != LocationProviderState.PreemptiveFix) {
					logger.Warn(TAG, $"State is no longer PreemptiveFix. Doing nothing.");
					return;
				}

				// A failed fix, like a failed validation call below, leaves the provider Tracking
				// with a 30 s timer whose expiry retries, so tracking keeps cycling until stopped,
				// paused or no longer preferred.
				if (prms.Result != FixAcquisitionResult.Success) {
					switch (prms.Result) {
						case FixAcquisitionResult.Error:
							logger.Error(TAG, $"Error acquiring initial fix: {prms.Error}: {prms.Error.Message}");
							break;
						case FixAcquisitionResult.NoProvidersAvailable:
							logger.Error(TAG, $"Initial fix failed: no providers available.");
							break;
						case FixAcquisitionResult.TimedOut:
							logger.Error(TAG, "Initial fix timed out.");
							break;
					}
					changeState(LocationProviderState.Tracking);
					OnStateChanged();
					runTrackingTimer(TimeSpan.FromSeconds(30));
					return;
				}
			}

			var position = new Position {
				Age = prms.Fix.CalculateAge(),
				Accuracy = prms.Fix.Accuracy,
				Latitude = prms.Fix.Latitude,
				Longitude = prms.Fix.Longitude,
				Speed = prms.Fix.Speed
			};
			prms.Fix.Validation = null;
			prms.Fix.ValidUntil = null;

			try {
				var apiService = apiServiceFactory.CreateMobileAppService();
				var args = new ValidatePositionArgs {
					Position = position
				};
				ValidatePositionResp resp = await apiService.ValidatePosition(args);
				prms.Fix.Validation = resp.Validation;
				// Unlike processInitialFix, ValidUntil is set only when the server reports the
				// validation as stored; otherwise processCurrentBestFixValidation falls back to a
				// 30 s timeout.
				if (resp.ValidationStored && resp.Validation.ValidFor.HasValue) {
					prms.Fix.ValidUntil = DateTime.Now.Add(resp.Validation.ValidFor.Value);
				} else {
					prms.Fix.ValidUntil = null;
				}
			} catch (Exception ex) {
				logger.Error(TAG, "Error calling service method ValidatePosition: " + ex.GetType().Name + ": " + ex.Message);
				lock (_lock) {
					if (_state == LocationProviderState.PreemptiveFix) {
						changeState(LocationProviderState.Tracking);
						OnStateChanged();
						runTrackingTimer(TimeSpan.FromSeconds(30));
					}
				}
				return;
			}

			lock (_lock) {
				if (_state != LocationProviderState.PreemptiveFix) {
					logger.Warn(TAG, $"{nameof(processPreemptiveFix)}() method called while state was {_state}. Doing nothing.");
					return;
				}
				logger.Debug(TAG, $"{nameof(processPreemptiveFix)}(), Fix.Validation: " + prms.Fix.Validation.ToString());
				if (!prms.Fix.Validation.IsAgeValid) {
					changeState(LocationProviderState.Tracking);
					OnStateChanged();
					runTrackingTimer(TimeSpan.FromSeconds(30));
					return;
				}
				// Only an age-valid fix becomes the best fix, which meets
				// calculateBoundaryResult's precondition.
				_currentBestFix = prms.Fix;
				processCurrentBestFixValidation();
			}
		}

		/// <summary>
		/// This method takes the intial fix, or any newly acquired fix, and determines
		/// what the client should do based on the users preferences and what state they
		/// are in at that moment.
		/// </summary>
		private void processCurrentBestFixValidation() {
			// Requires _lock held and a best fix whose Validation passed its age check.
			_boundaryResult = calculateBoundaryResult(_currentBestFix.Validation);

			if (currentLocationPref() == LocationPrefOption.Track) {
				// we should be tracking
				TimeSpan timeout;
				if (_currentBestFix.ValidUntil.HasValue) {
					// Tracking wakes 20 s before expiry but waits at least 30 s; e.g. ValidUntil 2
					// min away gives 100 s, while 40 s away gives 20 s, raised to 30 s.
					timeout = _currentBestFix.ValidUntil.Value - DateTime.Now - TimeSpan.FromSeconds(20);
					if (timeout < TimeSpan.FromSeconds(30)) {
						timeout = TimeSpan.FromSeconds(30);
					}
				} else {
					timeout = TimeSpan.FromSeconds(30);
				}
				changeState(LocationProviderState.Tracking);
				OnStateChanged();
				runTrackingTimer(timeout);
			} else {
				changeState(LocationProviderState.Ready);
				OnStateChanged();
			}
		}

		/// <summary>
		/// async void, so callers continue while the delay runs. Only one timer waits at a time; a
		/// second call returns at once.
		/// </summary>
		private async void runTrackingTimer(TimeSpan timeout) {
			logger.Debug(TAG, $"{nameof(runTrackingTimer)}({timeout})");
			lock (_lock) {
				// only one trackingTimer can be running
				if (_trackingCancellationToken != null) {
					logger.Warn(TAG, "Tracking timer is already running. Doing nothing.");
					return;
				}
			}
			bool canceled = false;
			try {
				// The source is stored in the field so Stop, Pause, PositionRequired and
				// locationStrategyChanged can cancel the delay; cancellation throws
				// TaskCanceledException, which only marks the wait as canceled.
				using (_trackingCancellationToken = new CancellationTokenSource()) {
					try {
						await Task.Delay(timeout, _trackingCancellationToken.Token);
					} catch (TaskCanceledException) {
						canceled = true;
					}
				}
			} finally {
				// Clearing the field lets the next runTrackingTimer call start a new timer.
				_trackingCancellationToken = null;
			}

			if (canceled) {
				logger.Debug(TAG, $"Tracking timer canceled");
			} else {
				logger.Debug(TAG, $"Tracking timer expired");
				lock (_lock) {
					// On expiry only a provider still Tracking fetches a new preemptive fix,
					// closing the PreemptiveFix and Tracking cycle.
					if (_state == LocationProviderState.Tracking) {
						// time has expired and we're still tracking, so we need to trigger a new fix
						acquirePreemptiveFix();
					} else {
						logger.Debug(TAG, $"Not acquiring a preemptive fix because state is now {_state}");
					}
				}
			}
		}
	}
}
