/*
 * Runs a lock-guarded state machine for a device location provider. App lifecycle calls (start,
 * sleep, resume), player login and logout, and user preferences move it between acquiring an
 * initial, preemptive or required fix, Ready, Tracking and several failure states. Platform
 * subclasses supply fix acquisition, GPS and Wi-Fi checks and Wi-Fi network lists. This base class
 * sends fixes to a remote ValidatePosition call and turns the returned validation into a boundary
 * result. _state, _boundaryResult, _currentBestFix and the cancellation sources are shared by
 * overlapping async flows, so each flow rechecks the state under _lock after every await, and
 * ChangeState cancels an in-flight fix whenever an acquiring state is left.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELNOVIK.AppServices;
using MELNOVIK.Geoloc;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.ServiceModel.Geolocation;
using MELNOVIK.Model.Geolocation;

using System.Collections.Generic;
using System.Linq;

namespace MELNOVIK.Geolocation
{
	public abstract class LocationServiceBase : ILocationService, ILocationServiceEx
	{
		// Global objects
		private const string Tag = "LocationServiceBase";
        /// <summary>
        /// Each remote call creates a new mobile app service from this factory; no service instance
        /// is kept between calls.
        /// </summary>
        private readonly IApiServiceFactory _svcFactory;
 
		protected readonly ILogger Logger;
		
		/// <summary>
		/// One monitor guards all state fields. C# locks are reentrant on the same thread, so code
		/// already holding it can call ChangeState, CurrentLocationPref or AcquirePreemptiveFix,
		/// which lock again.
		/// </summary>
		private object _lock = new object();

		// State of the provider
		private LocationProviderState _state;
		/// <summary>
		/// Reset to Undetermined whenever a fix fails or the provider starts. CurrentLocationPref
		/// treats Undetermined as preference No.
		/// </summary>
		private BoundaryResult _boundaryResult;
		/// <summary>
		/// This fix decides whether PositionRequired can answer ValidPositionOnFile.
		/// PositionValidated and InvalidPosition act only on a position equal to it in latitude,
		/// longitude and accuracy.
		/// </summary>
		private LocationFix _currentBestFix;
		private UserLocationPrefs _userLocationPrefs;
		/// <summary>
		/// Null while no player is logged in. LocationStrategyChanged starts a preemptive fix only
		/// when this has a value.
		/// </summary>
		private int? _playerSessionID;
		/// <summary>
		/// Non-null only while RunTrackingTimer is waiting. It serves both as the "timer running"
		/// flag and as the way to cancel the timer.
		/// </summary>
		private CancellationTokenSource _trackingCancellationToken;
		/// <summary>
		/// Number of upcoming fix requests that should prefer GPS. InvalidPosition sets it to 5,
		/// and each PositionRequired or AcquirePreemptiveFix that uses it decrements it by one.
		/// </summary>
		private int _preferGpsCount;
		/// <summary>
		/// Cancels the fix task that is currently awaited. ChangeState cancels it when an acquiring
		/// state is left, and each acquiring flow disposes and clears it in a finally block.
		/// </summary>
		private CancellationTokenSource _getFixCancelSource;

		protected LocationServiceBase(ILogger logger, IApiServiceFactory apiServiceFactory)
		{
			Logger = logger;
            _svcFactory = apiServiceFactory;
		}


		public static double GetLocationTimedOut()
		{
			return string.IsNullOrEmpty(Xamarin.Forms.Application.Current.Resources["Network.LocationTimeOut"] as string) ? 60 : Convert.ToDouble(Xamarin.Forms.Application.Current.Resources["Network.LocationTimeOut"] as string);
		}

		//---------- ILocationService implementation ----------

		public LocationProviderState State
		{
			// Getters read under the same lock as the writers, so they never see a value set
			// halfway through a transition.
			get
			{
				lock (_lock)
				{
					return _state;
				}
			}
		}

		public BoundaryResult BoundaryResult
		{
			get
			{
				lock (_lock)
				{
					return _boundaryResult;
				}
			}
		}

		/// <summary>
		/// Moves a Stopped provider through one initial fix, first allowing a fix up to 10 minutes
		/// old, validates it remotely and settles on Ready or a failure state. A Paused provider is
		/// resumed instead, and any other state is left alone. The method is async void, so callers
		/// cannot await it or observe its exceptions.
		/// </summary>
		public async void AppStart()
		{
			Logger.Debug(Tag, "AppStart");
			lock (_lock)
			{
				if(_state != LocationProviderState.Stopped)
				{
					if(_state == LocationProviderState.Paused)
					{
						Logger.Warn(Tag, string.Format("AppStart called while state was {0}. Resuming instead.", _state));
						AppResume();
						return;
					}

					Logger.Warn(Tag, string.Format("AppStart called while state was {0}. Doing nothing.", _state));
					return;
				}
				// Entering AcquiringInitialFix before the lock is released makes a concurrent
				// PositionRequired wait in WaitForStateChange instead of starting its own fix.
				ChangeState(LocationProviderState.AcquiringInitialFix);
				_boundaryResult = BoundaryResult.Undetermined;
				_currentBestFix = null;
			}

			// The loop repeats only when the service reports the fix as too old; the next attempt
			// then uses the service's MaxAge in place of 10 minutes.
			bool repeatInitialFix = false;
			var maxFixAge = TimeSpan.FromMinutes(10);
			do
			{
				repeatInitialFix = false;
				// Kept in the field so that ChangeState can cancel this attempt if another call
				// moves the state away from AcquiringInitialFix.
				_getFixCancelSource = new CancellationTokenSource();
				FixAcquisitionCompletedParams fixParams;
				try
				{
					fixParams = await GetInitialFix(maxFixAge, false, _getFixCancelSource.Token);
				}
				catch(TaskCanceledException)
				{
					// Only ChangeState cancels this source, and it has already set the new state,
					// so the method just stops.
					Logger.Info(Tag, "Initial fix task was canceled.");
					break;
				}
				finally
				{
					// Cleared on every outcome, so a later ChangeState finds null rather than this
					// finished source.
					_getFixCancelSource?.Dispose();
					_getFixCancelSource = null;
				}

				if(fixParams.Result != FixAcquisitionResult.Success)
				{
					switch(fixParams.Result)
					{
						case FixAcquisitionResult.Error:
							Logger.Error(Tag, string.Format("Error acquiring initial fix: {0}: {1}", fixParams.Error, fixParams.Error.Message));
							break;

						case FixAcquisitionResult.NoPermission:
							Logger.Error(Tag, "Initial fix failed: application does not have the required permission.");
							break;

						case FixAcquisitionResult.NoProvidersAvailable:
							Logger.Error(Tag, "Initial fix failed: no providers available.");
							break;

						case FixAcquisitionResult.TimedOut:
							Logger.Error(Tag, "Initial fix timed out.");
							break;
					}

					// Applies the failure under the lock. NoPermission ends in Ready rather than
					// an error state. Every branch leaves no boundary and no fix on file, so
					// PositionRequired will fetch a new fix.
					lock (_lock)
					{
						switch(fixParams.Result)
						{
							case FixAcquisitionResult.Error:
								Logger.Error(Tag, string.Format("Error acquiring initial fix: {0}: {1}", fixParams.Error, fixParams.Error.Message));
								ChangeState(LocationProviderState.ServiceError);
								break;

							case FixAcquisitionResult.NoProvidersAvailable:
								Logger.Error(Tag, string.Format("Initial fix failed: no providers available."));
								ChangeState(LocationProviderState.NoProvidersAvailable);
								break;

							case FixAcquisitionResult.NoPermission:
								ChangeState(LocationProviderState.Ready);
								break;

							case FixAcquisitionResult.TimedOut:
								Logger.Error(Tag, "Initial fix timed out.");
								ChangeState(LocationProviderState.TimedOut);
								break;
						}
						_boundaryResult = BoundaryResult.Undetermined;
						_currentBestFix = null;
					}
					return;
				}

				// The position sent to the service is built from the fix, with its age computed at
				// this moment by CalculateAge.
				var position = new Model.Geolocation.Position {
					Age = fixParams.Fix.CalculateAge(),
					Accuracy = fixParams.Fix.Accuracy,
					Latitude = fixParams.Fix.Latitude,
					Longitude = fixParams.Fix.Longitude,
					Speed = fixParams.Fix.Speed
				};

				// Cleared before the call so a failed request leaves no earlier validation
				// attached to this fix.
				fixParams.Fix.Validation = null;
				fixParams.Fix.ValidUntil = null;
				try
				{
                   var service = _svcFactory.CreateMobileAppService();
			       var resp = await service.ValidatePosition(new ValidatePositionArgs() { Position = position });
                   fixParams.Fix.Validation = resp.Validation;
                    
					// ValidUntil is the local time now plus ValidFor, so a ValidFor of 5 minutes
					// makes the fix usable for 5 minutes from now.
					if (fixParams.Fix.Validation.ValidFor.HasValue)
					{
						fixParams.Fix.ValidUntil = DateTime.Now.Add(fixParams.Fix.Validation.ValidFor.Value);
					}
					else
					{
						fixParams.Fix.ValidUntil = null;
					}
				}
				catch(Exception e)
				{
					// A failed validation call returns the provider to Stopped, so AppStart can be
					// called again. This happens only if no other call changed the state during
					// the await.
					Logger.Error(Tag, "Error calling service method ValidatePosition: " + e.GetType().Name + ": " + e.Message);
					lock (_lock)
					{
						if(_state == LocationProviderState.AcquiringInitialFix)
						{
							ChangeState(LocationProviderState.Stopped);
							_boundaryResult = BoundaryResult.Undetermined;
							_currentBestFix = null;
						}
					}
					return;
				}

				lock (_lock)
				{
					// AppSleep or another call may have changed the state during the awaits; the
					// result is then dropped and the loop ends.
					if(_state != LocationProviderState.AcquiringInitialFix)
					{
						Logger.Warn(Tag, string.Format("State has changed from {0} to {1}. Doing nothing.", LocationProviderState.AcquiringInitialFix, _state));
						break;
					}

					Logger.Debug(Tag, string.Format("processInitialFix(), Fix.Validation: {0}", fixParams.Fix.Validation));
					// A fix that is too old is retried with the service's MaxAge. The continue
					// statement jumps to the while test, which is now true.
					if (!fixParams.Fix.Validation.IsAgeValid)
					{
						Logger.Debug(Tag, string.Format("Validation failed because the fix was too old. Will try again using max age of {0}.", fixParams.Fix.Validation.MaxAge));
						maxFixAge = fixParams.Fix.Validation.MaxAge;
						repeatInitialFix = true;
						continue;
					}

					// This point is reached only with IsAgeValid true, which
					// CalculateBoundaryResult requires.
					_boundaryResult = CalculateBoundaryResult(fixParams.Fix.Validation);
					// CalculateBoundaryResult returns only these four values, so every path ends
					// in Ready with no fix on file. Each continue reaches the while test with
					// repeatInitialFix false, ending the loop. AppStart itself starts no
					// preemptive fix or tracking.
					if(_boundaryResult == BoundaryResult.WithinInnerBoundary || _boundaryResult == BoundaryResult.WithinOuterBoundary)
					{
						ChangeState(LocationProviderState.Ready);
						_currentBestFix = null;
						continue;
					}

					if(_boundaryResult == BoundaryResult.NearOuterBoundary)
					{
						ChangeState(LocationProviderState.Ready);
						_currentBestFix = null;
						continue;
					}

					if (_boundaryResult == BoundaryResult.OutsideBoundary)
					{
						ChangeState(LocationProviderState.Ready);
						_currentBestFix = null;
						continue;
					}
				}
			}
			while (repeatInitialFix);
		}

		/// <summary>
		/// Moves any state except Paused and Stopped to Paused. If a fix was being acquired,
		/// ChangeState cancels it.
		/// </summary>
		public void AppSleep()
		{
			Logger.Debug(Tag, "Pause() entered");

			lock (_lock)
			{
				if(_state == LocationProviderState.Paused)
				{
					Logger.Debug(Tag, "Provider is already paused. Doing nothing.");
					return;
				}
				if(_state == LocationProviderState.Stopped)
				{
					Logger.Debug(Tag, "Provider is stopped. Doing nothing.");
					return;
				}
				if (_trackingCancellationToken != null)
				{
					// Cancelling makes RunTrackingTimer return without starting a preemptive fix.
					_trackingCancellationToken.Cancel();
				}
				ChangeState(LocationProviderState.Paused);
			}
		}

        /// <summary>
        /// Acts only from Paused. It goes to Ready and then re-evaluates the strategy, which may
        /// start a preemptive fix; LocationStrategyChanged takes the lock itself.
        /// </summary>
        public void AppResume()
		{
			Logger.Debug(Tag, "Resume() entered");

			lock (_lock)
			{
				if(_state != LocationProviderState.Paused)
				{
					Logger.Debug(Tag, string.Format("Provider state is {0}. Doing nothing.", _state));
					return;
				}

				ChangeState(LocationProviderState.Ready);
			}

			LocationStrategyChanged();
		}

		public void PlayerLogin(LoginResp loginResp)
		{
			lock (_lock)
			{
				// The strategy is re-evaluated only when the session ID actually changes, so a
				// repeated login with the same ID restarts nothing.
				if(_playerSessionID != loginResp.PlayerSessionID)
				{
					_playerSessionID = loginResp.PlayerSessionID;
					LocationStrategyChanged();
				}
			}
		}

		public void PlayerLogout()
		{
			lock (_lock)
			{
				// Clearing the session makes LocationStrategyChanged stop any Tracking.
				if(_playerSessionID.HasValue)
				{
					_playerSessionID = null;
					LocationStrategyChanged();
				}
			}
		}

		public void SetUserLocationPrefs(UserLocationPrefs value)
		{
			lock (_lock)
			{
				// The strategy is re-evaluated on every call, even when the same preferences are
				// set again.
				_userLocationPrefs = value;
				LocationStrategyChanged();
			}
		}

		/// <summary>
		/// Produces a position on demand. It first waits out any initial or preemptive fix. It then
		/// answers from a still-valid fix on file, or refuses when the user's preference for the
		/// current boundary is No, or acquires a required fix. It returns null when the state is
		/// still acquiring after the waits, and PositionOnFileRequired calls it again on null.
		/// Every exception is turned into a response built from the exception.
		/// </summary>
		public async Task<PositionRequiredResponse> PositionRequired()
		{
			Logger.Debug(Tag, "PositionRequired");

			try
			{
				// The waits run in order and poll every 200 ms. The state can enter an acquiring
				// state again between them, which is the case the null return below handles.
				await WaitForStateChange(LocationProviderState.AcquiringInitialFix);
				await WaitForStateChange(LocationProviderState.AcquiringPreemptiveFix);

				Task<FixAcquisitionCompletedParams> getFixTask = null;
				lock (_lock)
				{
					switch(_state)
					{
						case LocationProviderState.AcquiringInitialFix:
						case LocationProviderState.AcquiringPreemptiveFix:
							return null;

						case LocationProviderState.Stopped:
						case LocationProviderState.Paused:
							Logger.Error(Tag, string.Format("PositionRequired() called while in state {0}", _state));
							throw new InvalidOperationException("Provider is not started.");

						case LocationProviderState.AcquiringRequiredFix:
							Logger.Error(Tag, string.Format("PositionRequired() called while in state {0}", _state));
							throw new InvalidOperationException("Provider is already in the process of acquiring a position.");
							
						case LocationProviderState.Ready:
						case LocationProviderState.NoProvidersAvailable:
						case LocationProviderState.TimedOut:
						case LocationProviderState.ServiceError:
						case LocationProviderState.Tracking:
							if(_currentBestFix != null)
							{
								if (_currentBestFix.ValidUntil.HasValue)
								{
									// A fix counts as on file only if it stays valid more than 500
									// ms beyond now. For example, a ValidUntil 300 ms ahead falls
									// through and a new fix is acquired.
									if (_currentBestFix.ValidUntil.Value > DateTime.Now.Add(TimeSpan.FromMilliseconds(500)))
									{
										Logger.Debug(Tag, "Returning ValidPositionOnFile");
										return new PositionRequiredResponse(PositionRequiredResult.ValidPositionOnFile);
									}
								}
							}
							// The user's preference for the current boundary result is looked up;
							// No refuses without acquiring any fix.
							if (_userLocationPrefs[_boundaryResult] == LocationPrefOption.No)
							{
								return new PositionRequiredResponse(PositionRequiredResult.TooFarOutOfZone);
							}

							// While in AcquiringRequiredFix, a second PositionRequired throws, and
							// preemptive flows that resume find the wrong state and stop.
							ChangeState(LocationProviderState.AcquiringRequiredFix);

							if(_trackingCancellationToken != null)
							{
								_trackingCancellationToken.Cancel();
							}

							// Uses up one GPS-preferring request if any remain.
							var preferGps = _preferGpsCount > 0;
							if(preferGps)
							{
								_preferGpsCount--;
							}
							_getFixCancelSource = new CancellationTokenSource();
							// The task is started under the lock but awaited after it is released,
							// because C# does not allow await inside a lock block.
							getFixTask = GetFix(preferGps, _getFixCancelSource.Token);
							break;

						default:
							Logger.Error(Tag, string.Format("Unsupported state: {0}", _state));
							throw new InvalidOperationException(string.Format("Unsupported state: {0}", _state));
					}
				}

				FixAcquisitionCompletedParams fixParams;
				try
				{
					Logger.Debug(Tag, "Awaiting GetFix()...");
					fixParams = await getFixTask;
				}
				catch(TaskCanceledException)
				{
					// The only code that cancels these tasks sets the state. Therefore, there is nothing more to do here. 
					Logger.Info(Tag, "Required fix task was canceled.");
					return new PositionRequiredResponse(PositionRequiredResult.Canceled);
				}
				finally
				{
					_getFixCancelSource?.Dispose();
					_getFixCancelSource = null;
				}

				lock (_lock)
				{
					// If the state changed while GetFix ran, for example through AppSleep, the fix
					// is dropped and Canceled is returned.
					if(_state != LocationProviderState.AcquiringRequiredFix)
					{
						Logger.Warn(Tag, string.Format("State changed to {0} while awaiting GetFix().", _state));
						return new PositionRequiredResponse(PositionRequiredResult.Canceled);
					}

					switch(fixParams.Result)
					{
						case FixAcquisitionResult.Success:
							// A successful fix becomes _currentBestFix without validation here.
							// PositionOnFileRequired validates the returned position and reports
							// back through PositionValidated or InvalidPosition, which match it
							// against this fix.
							var position = new Model.Geolocation.Position {
								Age = fixParams.Fix.CalculateAge(),
								Accuracy = fixParams.Fix.Accuracy,
								Latitude = fixParams.Fix.Latitude,
								Longitude = fixParams.Fix.Longitude,
								Speed = fixParams.Fix.Speed
							};
							ChangeState(LocationProviderState.Ready);
							_currentBestFix = fixParams.Fix;
							return new PositionRequiredResponse(PositionRequiredResult.Success, position, null);

						// Each failure clears the boundary and the fix on file, so the next call
						// cannot answer from old data.
						case FixAcquisitionResult.Error:
							Logger.Error(Tag, string.Format("Error acquiring required fix: {0}: {1}", fixParams.Error, fixParams.Error.Message));
							ChangeState(LocationProviderState.ServiceError);
							_boundaryResult = BoundaryResult.Undetermined;
							_currentBestFix = null;
							return new PositionRequiredResponse(fixParams.Error);

						case FixAcquisitionResult.NoProvidersAvailable:
							Logger.Error(Tag, "Required fix failed: no providers available.");
							ChangeState(LocationProviderState.NoProvidersAvailable);
							_boundaryResult = BoundaryResult.Undetermined;
							_currentBestFix = null;
							return new PositionRequiredResponse(PositionRequiredResult.NoProvidersAvailable);

						case FixAcquisitionResult.TimedOut:

							Logger.Error(Tag, "Required fix timed out.");
							ChangeState(LocationProviderState.TimedOut);
							_boundaryResult = BoundaryResult.Undetermined;
							_currentBestFix = null;

							// A timeout whose parameters recommend disabling Wi-Fi is reported
							// with its own result.
							if(fixParams.RecommendDisableWifi)
							{
								return new PositionRequiredResponse(PositionRequiredResult.TimedOutRecommendDisableWifi);
							}
							else
							{
								return new PositionRequiredResponse(PositionRequiredResult.TimedOut);
							}

						case FixAcquisitionResult.NoPermission:
							Logger.Error(Tag, "Required fix failed: no permission.");
							ChangeState(LocationProviderState.Ready);
							_boundaryResult = BoundaryResult.Undetermined;
							_currentBestFix = null;
							return new PositionRequiredResponse(PositionRequiredResult.NoPermission);

						default:
							Logger.Error(Tag, "Unsupported FixAcquisitionResult: " + fixParams.Result.ToString());
							ChangeState(LocationProviderState.ServiceError);
							_boundaryResult = BoundaryResult.Undetermined;
							_currentBestFix = null;
							// This throw is caught by the outer catch below and returned as a
							// response wrapping the exception, after the state has already been
							// set to ServiceError.
							throw new InvalidOperationException("Unsupported FixAcquisitionResult: " + fixParams.Result.ToString());
					}
				}
			}
			catch(Exception e)
			{
				// Also catches the InvalidOperationExceptions thrown above for Stopped, Paused and
				// AcquiringRequiredFix, so none of them reaches the caller as an exception.
				Logger.Error(Tag, "Error in PositionRequired(): " + e.GetType().Name + ": " + e.Message);
				return new PositionRequiredResponse(e);
			}
		}

		/// <summary>
		/// Calls PositionRequired until it returns non-null and maps the result to a
		/// PositionOnFileRequiredResponse. Only the ServiceError mapping carries the error. On
		/// Success it validates the new position remotely and reports the outcome so
		/// _currentBestFix gets its validation and ValidUntil.
		/// </summary>
		public async Task<MELNOVIK.Geoloc.PositionOnFileRequiredResponse> PositionOnFileRequired()
		{
			PositionRequiredResponse positionRequiredResp = null;
			while(positionRequiredResp == null)
			{
				positionRequiredResp = await this.PositionRequired();
			}

			if(positionRequiredResp.Result == PositionRequiredResult.ValidPositionOnFile)
			{
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(true, MELNOVIK.Geoloc.PositionOnFileRequiredResult.PositionOnFile, null, null);
			}

			if(positionRequiredResp.Result == PositionRequiredResult.NoProvidersAvailable)
			{
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.NoProvidersAvailable, null, null);
			}

			if(positionRequiredResp.Result == PositionRequiredResult.NoPermission)
			{
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.NoPermission, null, null);
			}

			if(positionRequiredResp.Result == PositionRequiredResult.TooFarOutOfZone)
			{
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.TooFarOutOfZone, null, null);
			}

			if(positionRequiredResp.Result == PositionRequiredResult.TimedOut)
			{
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.TimedOut, null, null);
			}

			if(positionRequiredResp.Result == PositionRequiredResult.TimedOutRecommendDisableWifi)
			{
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.TimedOutRecommendDisableWifi, null, null);
			}

			if(positionRequiredResp.Result == PositionRequiredResult.Canceled)
			{
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.Canceled, null, null);
			}

			if(positionRequiredResp.Result == PositionRequiredResult.ServiceError)
			{
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.ServiceError, positionRequiredResp.Error, null);
			}
				// After the remote validation, a valid position goes to PositionValidated and
				// counts as on file; an invalid one goes to InvalidPosition.
				var service = _svcFactory.CreateMobileAppService();
				var validateResult = await service.ValidatePosition(new ValidatePositionArgs() { Position = positionRequiredResp.Position });
				if(validateResult.Validation.IsValid)
				{
					this.PositionValidated(positionRequiredResp.Position, validateResult.Validation);
					return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(true, MELNOVIK.Geoloc.PositionOnFileRequiredResult.PositionOnFile, null, null);
				}

				MELNOVIK.Geoloc.InvalidPositionAction action = this.InvalidPosition(positionRequiredResp.Position, validateResult.Validation);
				// Only RetryWithHighAccuracy maps to RetryForHighAccuracy. Every other action,
				// including None and GpsNotEnabled, becomes RetryTooInaccurate.
				return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, action == MELNOVIK.Geoloc.InvalidPositionAction.RetryWithHighAccuracy ? MELNOVIK.Geoloc.PositionOnFileRequiredResult.RetryForHighAccuracy : MELNOVIK.Geoloc.PositionOnFileRequiredResult.RetryTooInaccurate, null, null);
		}

		/// <summary>
		/// Records a validation for the fix on file and re-runs the tracking decision. A report
		/// about any other position is ignored, so a late answer for a replaced fix cannot
		/// overwrite the current one.
		/// </summary>
		public void PositionValidated(Model.Geolocation.Position position, PositionValidation validation)
		{
			if(position == null)
			{
				throw new ArgumentNullException("position");
			}
			if(validation == null)
			{
				throw new ArgumentNullException("validation");
			}
			
			Logger.Debug(Tag, "PositionValidated");

			lock(_lock)
			{
				// Matching uses exact equality of latitude, longitude and accuracy, the same
				// fields copied into the Position when the fix was taken.
				if(_currentBestFix == null ||
				   _currentBestFix.Latitude != position.Latitude ||
				   _currentBestFix.Longitude != position.Longitude ||
				   _currentBestFix.Accuracy != position.Accuracy
				)
				{
					Logger.Warn(Tag, "The validated position does not match _currentBestFix");
					return;
				}

				_currentBestFix.Validation = validation;
				Logger.Debug(Tag, string.Format("PositionValidated(): {0}", _currentBestFix.Validation));
				if(validation.ValidFor.HasValue)
				{
					_currentBestFix.ValidUntil = DateTime.Now.Add(validation.ValidFor.Value);
				}
				else
				{
					_currentBestFix.ValidUntil = null;
				}

				// CalculateBoundaryResult inside this call throws if validation.IsAgeValid is
				// false; that exception is not caught here.
				ProcessCurrentBestFixValidation();
			}
		}

		/// <summary>
		/// Records a failed validation and tells the caller what to do next. It returns None when
		/// the position is not the fix on file. It returns RetryWithHighAccuracy when the fix is
		/// too old. A non-GPS fix near the outer boundary with poor accuracy also arms 5
		/// GPS-preferring requests and asks for a retry, or returns GpsNotEnabled.
		/// </summary>
		public MELNOVIK.Geoloc.InvalidPositionAction InvalidPosition(Model.Geolocation.Position position, PositionValidation validation)
		{
			if(position == null)
			{
				throw new ArgumentNullException("position");
			}
			if(validation == null)
			{
				throw new ArgumentNullException("validation");
			}

			Logger.Debug(Tag, "InvalidPosition");
			MELNOVIK.Geoloc.InvalidPositionAction action = MELNOVIK.Geoloc.InvalidPositionAction.None;

			lock(_lock)
			{
				if(_currentBestFix == null ||
				   _currentBestFix.Latitude != position.Latitude ||
				   _currentBestFix.Longitude != position.Longitude ||
				   _currentBestFix.Accuracy != position.Accuracy
				)
				{
					Logger.Warn(Tag, "The validated position does not match _currentBestFix");
					Logger.Debug(Tag, string.Format("InvalidPosition() returning {0}", action));
					return action;
				}

				_currentBestFix.Validation = validation;
				Logger.Debug(Tag, string.Format("InvalidPosition(): {0}", _currentBestFix.Validation));
				// A too-old fix gets no ValidUntil, so it never counts as on file. The tracking
				// decision is skipped because CalculateBoundaryResult would throw for it.
				if(!validation.IsAgeValid)
				{
					_currentBestFix.ValidUntil = null;
					action = MELNOVIK.Geoloc.InvalidPositionAction.RetryWithHighAccuracy;
					Logger.Debug(Tag, string.Format("InvalidPosition() returning {0}", action));
					return action;
				}

				if(validation.ValidFor.HasValue)
				{
					_currentBestFix.ValidUntil = DateTime.Now.Add(validation.ValidFor.Value);
				}
				else
				{
					_currentBestFix.ValidUntil = null;
				}
				// Computed here for the accuracy check below; ProcessCurrentBestFixValidation
				// computes it again from the same validation.
				_boundaryResult = CalculateBoundaryResult(validation);

				// If we are in the boundary and the fix is not accurate enough, we should get a new fix with high accuracy
				if(_boundaryResult == BoundaryResult.NearOuterBoundary && _currentBestFix.Source != LocationSource.Gps && !validation.IsAccuracyValid)
				{
					// Retry with a higher-accuracy fix
					_preferGpsCount = 5;
					// The GPS counter stays armed even when GPS is off, so later fixes still ask
					// for GPS.
					if(IsGpsEnabled())
					{
						action = MELNOVIK.Geoloc.InvalidPositionAction.RetryWithHighAccuracy;
					}
					else
					{
						action = MELNOVIK.Geoloc.InvalidPositionAction.GpsNotEnabled;
					}
				}

				ProcessCurrentBestFixValidation();
			}

			Logger.Debug(Tag, string.Format("InvalidPosition() returning {0}", action));
			return action;
		}

		//--------- Private methods ----------

		protected abstract bool IsGpsEnabled();
        protected abstract bool IsWifiEnabled();
		/// <summary>
		/// Subclasses return the fix outcome as FixAcquisitionCompletedParams. The callers treat
		/// TaskCanceledException as the sign that the token was cancelled.
		/// </summary>
		protected abstract Task<FixAcquisitionCompletedParams> GetInitialFix(TimeSpan maxAge, bool preferGps, CancellationToken ct);
		protected abstract Task<FixAcquisitionCompletedParams> GetFix(bool preferGps, CancellationToken ct);

		/// <summary>
		/// Decides whether a new fix should replace the current best one; it is available to
		/// subclasses. A fix acquired more than 1 minute later always wins, and one more than 1
		/// minute earlier always loses. Within that window, a lower Accuracy value wins. A later
		/// fix also wins if its accuracy is no worse, or no more than 50 worse from the same
		/// source. For example, 30 s later with accuracy 80 against 50 from the same source wins,
		/// but from another source it loses.
		/// </summary>
		protected static bool IsBetterFix(LocationFix fix, LocationFix currentBestFix)
		{
			if(fix == null)
			{
				throw new ArgumentNullException("fix");
			}
			if(currentBestFix == null)
			{
				throw new ArgumentNullException("currentBestFix");
			}

			TimeSpan acquiredDiff = fix.Acquired - currentBestFix.Acquired;
			bool acquiredOverMinute = acquiredDiff > TimeSpan.FromMinutes(1);
			bool acquiredUnderMinute = acquiredDiff < TimeSpan.FromMinutes(-1);
			bool acquiredOlder = acquiredDiff > TimeSpan.Zero;
			if(acquiredOverMinute)
			{
				return true;
			}
			if(acquiredUnderMinute)
			{
				return false;
			}

			// A positive accuracyDiff means the new fix has the larger Accuracy value; since a
			// lower value wins below, that is the worse fix.
			int accuracyDiff = fix.Accuracy - currentBestFix.Accuracy;
			bool accuracyGreater = accuracyDiff > 0;
			bool accuracyLess = accuracyDiff < 0;
			bool accuracyGreater50 = accuracyDiff > 50;

			bool sameSource = fix.Source == currentBestFix.Source;

			if(accuracyLess)
			{
				return true;
			}
			else if(acquiredOlder && !accuracyGreater)
			{
				return true;
			}
			else if(acquiredOlder && !accuracyGreater50 && sameSource)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Does nothing when the state is unchanged, so re-entering the same acquiring state
		/// cancels nothing. Leaving any of the three acquiring states cancels the current fix
		/// source. An exception from Cancel is logged and not rethrown.
		/// </summary>
		private void ChangeState(LocationProviderState newState)
		{
			lock (_lock)
			{
				if(newState == _state)
				{
					return;
				}
				var oldState = _state;
				_state = newState;
				Logger.Debug(Tag, string.Format("State changed to {0} (was {1}).", newState, oldState));

				if(_getFixCancelSource != null)
				{
					if(oldState == LocationProviderState.AcquiringPreemptiveFix || oldState == LocationProviderState.AcquiringRequiredFix || oldState == LocationProviderState.AcquiringInitialFix)
					{
						try
						{
							_getFixCancelSource.Cancel();
						}
						catch(Exception e)
						{
							Logger.Error(Tag, string.Format("Leaving state {0} and {1} is non-null, but error occurred while attempting to cancel the CTS.", oldState, nameof(_getFixCancelSource)));
							Logger.Error(Tag, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns at once if the state already differs from oldState. Otherwise it polls every 200
		/// ms with no time limit, so an initial fix taking 3 seconds costs about 15 checks.
		/// </summary>
		private async Task<LocationProviderState> WaitForStateChange(LocationProviderState oldState)
		{
			LocationProviderState state;
			lock (_lock)
			{
				state = _state;
			}
			while (state == oldState)
			{
				await Task.Delay(200);
				lock(_lock)
				{
					state = _state;
				}
			}
			return state;
		}

		/// <summary>
		/// Valid with ValidFor under 1 minute gives WithinInnerBoundary, so 45 s is inner. Valid
		/// with a longer or null ValidFor gives WithinOuterBoundary, because a nullable comparison
		/// with null is false. Invalid but accurate gives OutsideBoundary, and invalid and
		/// inaccurate gives NearOuterBoundary.
		/// </summary>
		private static BoundaryResult CalculateBoundaryResult(Model.Geolocation.PositionValidation positionValidation)
		{
			if (!positionValidation.IsAgeValid)
			{
				throw new InvalidOperationException("Cannot calculate boundary result when position age is invalid.");
			}
			if(positionValidation.IsValid)
			{
				if (positionValidation.ValidFor != null && positionValidation.ValidFor < TimeSpan.FromMinutes(1))
				{
					return BoundaryResult.WithinInnerBoundary;
				}
				return BoundaryResult.WithinOuterBoundary;
			}
			if(positionValidation.IsAccuracyValid)
			{
				return BoundaryResult.OutsideBoundary;
			}
			return BoundaryResult.NearOuterBoundary;
		}

		/// <summary>
		/// Starts a preemptive fix only from Ready when the boundary preference is DoWhenRunning
		/// and a session exists. Otherwise it stops Tracking and its timer. AcquirePreemptiveFix
		/// runs synchronously up to its first await, so its state change happens while this lock is
		/// still held.
		/// </summary>
		private void LocationStrategyChanged()
		{
			Logger.Info(Tag, "LocationStrategyChanged");
			lock (_lock)
			{
				if(CurrentLocationPref() == LocationPrefOption.DoWhenRunning && _playerSessionID.HasValue)
				{
					if(_state == LocationProviderState.Ready)
					{
						AcquirePreemptiveFix();
					}
				}
				else
				{
					if(_state == LocationProviderState.Tracking)
					{
						ChangeState(LocationProviderState.Ready);
						if(_trackingCancellationToken != null)
						{
							_trackingCancellationToken.Cancel();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns No while the boundary is Undetermined or no preferences have been set, which
		/// keeps tracking off until a boundary is known.
		/// </summary>
		private LocationPrefOption CurrentLocationPref()
		{
			lock (_lock)
			{
				var pref = LocationPrefOption.No;
				if(_boundaryResult != BoundaryResult.Undetermined && _userLocationPrefs != null)
				{
					switch(_boundaryResult)
					{
					case BoundaryResult.OutsideBoundary:
						pref = _userLocationPrefs.Outside;
						break;

					case BoundaryResult.NearOuterBoundary:
						pref = _userLocationPrefs.Near;
						break;

					case BoundaryResult.WithinInnerBoundary:
						pref = _userLocationPrefs.InsideNear;
						break;

					case BoundaryResult.WithinOuterBoundary:
						pref = _userLocationPrefs.Inside;
						break;
					}
				}
				return pref;
			}
		}

		/// <summary>
		/// Takes one fix in the background, validates it remotely and hands a usable result to
		/// ProcessCurrentBestFixValidation. A failure, a validation error or a too-old fix falls
		/// back to Tracking with a 30 second retry. Every step after an await first checks that the
		/// state is still AcquiringPreemptiveFix.
		/// </summary>
		private async void AcquirePreemptiveFix()
		{
			Logger.Debug(Tag, nameof(AcquirePreemptiveFix));

			this.ChangeState(LocationProviderState.AcquiringPreemptiveFix);
			TaskScheduler.FromCurrentSynchronizationContext();

			Logger.Debug(Tag, "Acquiring a preemptive fix...");
			bool preferGps;
			Model.Geolocation.Position position;
			lock (_lock)
			{
				preferGps = _preferGpsCount > 0;
				if(preferGps)
				{
					_preferGpsCount--;
				}
			}
			// Kept in the field so that ChangeState cancels this fix when PositionRequired or
			// AppSleep moves the state away.
			_getFixCancelSource = new CancellationTokenSource();
			FixAcquisitionCompletedParams fixParams;
			try
			{
				fixParams = await GetFix(preferGps, _getFixCancelSource.Token);
			}
			catch(TaskCanceledException)
			{
				Logger.Info(Tag, "Preemptive fix task was canceled.");
				return;
			}
			finally
			{
				_getFixCancelSource?.Dispose();
				_getFixCancelSource = null;
			}

			lock(_lock)
			{
				// A required fix or a pause may have taken over during GetFix; the result is then
				// dropped without touching the state.
				if(_state != LocationProviderState.AcquiringPreemptiveFix)
				{
					Logger.Warn(Tag, "State is no longer PreemptiveFix. Doing nothing.");
					return;
				}

				// A failed preemptive fix still moves to Tracking, and the timer tries again.
				if(fixParams.Result != FixAcquisitionResult.Success)
				{
					switch (fixParams.Result)
					{
						case FixAcquisitionResult.Error:
							Logger.Error(Tag, string.Format("Error acquiring preemptive fix: {0}: {1}", fixParams.Error, fixParams.Error.Message));
							break;

						case FixAcquisitionResult.NoProvidersAvailable:
							Logger.Error(Tag, "Preemptive fix failed: no providers available.");
							break;

						case FixAcquisitionResult.TimedOut:
							Logger.Error(Tag, "Preemptive fix timed out.");
							break;

						case FixAcquisitionResult.NoPermission:
							Logger.Error(Tag, "Preemptive fix failed: no permission.");
							break;
					}
					// The 30 second timer then calls AcquirePreemptiveFix again, as long as the
					// state is still Tracking when it fires.
					ChangeState(LocationProviderState.Tracking);
					RunTrackingTimer(TimeSpan.FromSeconds(30));
					return;
				}
			}

			position = new Model.Geolocation.Position {
				Age = fixParams.Fix.CalculateAge(),
				Accuracy = fixParams.Fix.Accuracy,
				Latitude = fixParams.Fix.Latitude,
				Longitude = fixParams.Fix.Longitude,
				Speed = fixParams.Fix.Speed
			};

			// Cleared before the call so a failed request leaves no earlier validation on this
			// fix.
			fixParams.Fix.Validation = null;
			fixParams.Fix.ValidUntil = null;
			try
			{
				var service = _svcFactory.CreateMobileAppService();
				var resp = await service.ValidatePosition(new ValidatePositionArgs() { Position = position });
				fixParams.Fix.Validation = resp.Validation;
				// Unlike AppStart, ValidUntil is set only when the service reports that it stored
				// the validation; otherwise the fix never counts as on file.
				if (resp.ValidationStored && resp.Validation.ValidFor.HasValue)
				{
					fixParams.Fix.ValidUntil = DateTime.Now.Add(resp.Validation.ValidFor.Value);
				}
				else
				{
					fixParams.Fix.ValidUntil = null;
				}
			}
			catch(Exception e)
			{
				this.Logger.Error(Tag, "Error calling service method ValidatePosition: " + e.GetType().Name + ": " + e.Message);
				lock(_lock)
				{
					// The retry is scheduled only if nothing changed the state during the
					// validation call.
					if(_state == LocationProviderState.AcquiringPreemptiveFix)
					{
						this.ChangeState(LocationProviderState.Tracking);
						RunTrackingTimer(TimeSpan.FromSeconds(30));
					}
				}
				return;
			}

			lock(_lock)
			{
				if(_state != LocationProviderState.AcquiringPreemptiveFix)
				{
					Logger.Warn(Tag, string.Format("processPreemptiveFix() method called while state was {0}. Doing nothing.", _state));
					return;
				}
				Logger.Debug(Tag, string.Format("processPreemptiveFix(), Fix.Validation: {0}", fixParams.Fix.Validation));
				if(!fixParams.Fix.Validation.IsAgeValid)
				{
					Logger.Debug(Tag, "Preemptive fix validation failed because the fix was too old.");
					ChangeState(LocationProviderState.Tracking);
					RunTrackingTimer(TimeSpan.FromSeconds(30));
					return;
				}
				// Only an age-valid fix becomes the fix on file, as the boundary calculation that
				// follows requires.
				_currentBestFix = fixParams.Fix;
				ProcessCurrentBestFixValidation();
			}
		}

		// Should be called from inside a lock
		private void ProcessCurrentBestFixValidation()
		{
			// Requires _currentBestFix to be non-null with an age-valid Validation. Tracking
			// continues only while the preference for the recomputed boundary is DoWhenRunning;
			// unlike LocationStrategyChanged, the session is not checked here.
			_boundaryResult = CalculateBoundaryResult(_currentBestFix.Validation);
			if(this.CurrentLocationPref() == LocationPrefOption.DoWhenRunning)
			{
				TimeSpan timeout;
				if(_currentBestFix.ValidUntil.HasValue)
				{
					// Sleep until 20 seconds before the fix is going to become invalid, but at least 30 seconds.
					timeout = (_currentBestFix.ValidUntil.Value - DateTime.Now) - TimeSpan.FromSeconds(20);
					// With ValidUntil 5 minutes ahead, the timeout is 4 min 40 s. With 40 s ahead,
					// it is 20 s, raised to 30 s, and an expired ValidUntil also ends at 30 s.
					if(timeout < TimeSpan.FromSeconds(30))
					{
						timeout = TimeSpan.FromSeconds(30);
					}
				}
				else
				{
					// Fix is valid (as far as we know) forever. Sleep for 30 seconds, and then check again.
					timeout = TimeSpan.FromSeconds(30);
				}
				// If a tracking timer is already waiting, RunTrackingTimer returns at once, so the
				// earlier timeout stays in force.
				ChangeState(LocationProviderState.Tracking);
				RunTrackingTimer(timeout);
			}
			else
			{
				ChangeState(LocationProviderState.Ready);
			}
		}

		/// <summary>
		/// Keeps at most one timer. When it expires and the state is still Tracking, it starts a
		/// preemptive fix, which closes the loop from Tracking through AcquiringPreemptiveFix and
		/// validation back to Tracking. It is async void, so nothing awaits it.
		/// </summary>
		private async void RunTrackingTimer(TimeSpan timeout)
		{
			Logger.Debug(Tag, string.Format("{0}({1})", nameof(RunTrackingTimer), timeout));
			lock(_lock)
			{
				if(_trackingCancellationToken != null)
				{
					Logger.Warn(Tag, "Tracking timer is already running. Doing nothing.");
					return;
				}
			}

			bool canceled = false;
			try
			{
				// The source is disposed when the delay ends, and the field is cleared in finally
				// so the next call can start a new timer.
				using(_trackingCancellationToken = new CancellationTokenSource())
				{
					try
					{
						await Task.Delay(timeout, _trackingCancellationToken.Token);
					}
					catch(TaskCanceledException)
					{
						canceled = true;
					}
				}
			}
			finally
			{
				_trackingCancellationToken = null;
			}

			if(canceled)
			{
				Logger.Debug(Tag, "Tracking timer canceled");
				return;
			}
			
			Logger.Debug(Tag, "Tracking timer expired");
			// AppSleep, PositionRequired or LocationStrategyChanged may have left Tracking while
			// the timer ran; no fix is taken then.
			lock(_lock)
			{
				if(_state == LocationProviderState.Tracking)
				{
					this.AcquirePreemptiveFix();
				}
				else
				{
					Logger.Debug(Tag, string.Format("Not acquiring a preemptive fix because state is now {0}", _state));
				}
			}
		}
		protected abstract bool IsLocationServiceEnabledInDevice();
		/// <summary>
		/// Exposes the subclass's device check unchanged.
		/// </summary>
		public bool IsLocationServiceEnabled()
		{
			return this.IsLocationServiceEnabledInDevice();
		}

		protected abstract Task<IList<WifiMacAddressDetailsModel>> GetWifiMacAddress();
		/// <summary>
		/// Checks location by the connected Wi-Fi access point instead of coordinates. The checks
		/// run in order: location services off gives NoProvidersAvailable, then Wi-Fi off gives
		/// WiFiNotEnabled. A null or empty list, or no connected entry, gives
		/// NotConnectedToAnyNetwork. Otherwise the connected entry's BSSID and the check type go to
		/// ValidateLocationAddress. Any exception is logged and becomes ServiceError, and provider
		/// state is never touched.
		/// </summary>
		public async Task<PositionOnFileRequiredResponse> ValidateMACAddressesAtLocation(ValidateLocationCheckType validateLocationCheckType)
		{
			try
			{
				if (IsLocationServiceEnabledInDevice())
				{
					if (IsWifiEnabled())
					{
						var lstWifiMacAddressDetailsModel = await this.GetWifiMacAddress();
						if (lstWifiMacAddressDetailsModel != null && lstWifiMacAddressDetailsModel.Count > 0)
						{
							// Lower-casing both sides makes the comparison case-insensitive; the
							// first connected entry in list order is used.
							var ssiddetails = lstWifiMacAddressDetailsModel.FirstOrDefault(x => x.ConnectionState.ToLower() == "Connected".ToLower());
							if(ssiddetails != null)
							{
								var locationAddress = new MELNOVIK.ServiceModel.Geolocation.LocationAddress()
								{
									Address = ssiddetails.BSSID,
									CheckType = validateLocationCheckType
								};
								var service = _svcFactory.CreateMobileAppService();
								var validateLocationAddressResp = await service.ValidateLocationAddress(locationAddress);
								if (validateLocationAddressResp.IsValid)
								{
									// The address and check type echoed back are the server's
									// values, not the ones sent.
									var locationAddressresp = new MELNOVIK.ServiceModel.Geolocation.LocationAddress()
									{
										Address = validateLocationAddressResp.Address,
										CheckType = validateLocationAddressResp.CheckType
									};

									return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(true, MELNOVIK.Geoloc.PositionOnFileRequiredResult.PositionOnFile, null, validateLocationAddressResp.Position, locationAddressresp);
								}
								else
								{
									
									return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.NotInZone, null, null, null);
								}
							}
							else
							{
								
								return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.NotConnectedToAnyNetwork, null, null, null);
							}
						}
						else
						{
							
							return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.NotConnectedToAnyNetwork, null, null, null);
						}
					}
					else
					{
						
						return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.WiFiNotEnabled, null, null, null);
					}
				}
				else
				{
					return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.NoProvidersAvailable, null, null, null);
				}
			}
			catch (Exception ex)
			{
				this.Logger.Error("ValidateMACAddressesAtLocation Method", ex.Message);
			}

			return new MELNOVIK.Geoloc.PositionOnFileRequiredResponse(false, MELNOVIK.Geoloc.PositionOnFileRequiredResult.ServiceError, null, null, null);

		}

		/// <summary>
		/// Same checks, order and outcomes as ValidateMACAddressesAtLocation, but reported as a
		/// PositionRequiredResponse; a valid address gives ValidPositionOnFile with the position
		/// returned by the server.
		/// </summary>
		public async Task<PositionRequiredResponse> ValidateMACAddressesAtLocationForNavtiveApps(ValidateLocationCheckType validateLocationCheckType)
		{
			try
			{
				if (IsLocationServiceEnabledInDevice())
				{
					if (IsWifiEnabled())
					{
						var lstWifiMacAddressDetailsModel = await this.GetWifiMacAddress();
						if (lstWifiMacAddressDetailsModel != null && lstWifiMacAddressDetailsModel.Count > 0)
						{
							var ssiddetails = lstWifiMacAddressDetailsModel.FirstOrDefault(x => x.ConnectionState.ToLower() == "Connected".ToLower());
							if (ssiddetails != null)
							{
								var locationAddress = new MELNOVIK.ServiceModel.Geolocation.LocationAddress()
								{
									Address = ssiddetails.BSSID,
									CheckType = validateLocationCheckType
								};
								var service = _svcFactory.CreateMobileAppService();
								var validateLocationAddressResp = await service.ValidateLocationAddress(locationAddress);
								if (validateLocationAddressResp.IsValid)
								{
									var locationAddressresp = new MELNOVIK.ServiceModel.Geolocation.LocationAddress()
									{
										Address = validateLocationAddressResp.Address,
										CheckType = validateLocationAddressResp.CheckType
									};

									return new PositionRequiredResponse(PositionRequiredResult.ValidPositionOnFile, validateLocationAddressResp.Position, locationAddressresp);
								}
								else
								{

									return new PositionRequiredResponse(PositionRequiredResult.NotInZone);
								}
							}
							else
							{

								return new PositionRequiredResponse(PositionRequiredResult.NotConnectedToAnyNetwork);
							}
						}
						else
						{

							return new PositionRequiredResponse(PositionRequiredResult.NotConnectedToAnyNetwork);
						}
					}
					else
					{

						return new PositionRequiredResponse(PositionRequiredResult.WiFiNotEnabled);
					}
				}
				else
				{
					return new PositionRequiredResponse(PositionRequiredResult.NoProvidersAvailable);
				}
			}
			catch (Exception ex)
			{
				this.Logger.Error("ValidateMACAddressesAtLocation Method", ex.Message);
			}

			return new PositionRequiredResponse(PositionRequiredResult.ServiceError);
		}
	}
}
