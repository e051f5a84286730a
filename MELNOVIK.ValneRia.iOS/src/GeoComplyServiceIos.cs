using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using MELNOVIK.ValneRia.iOS;

namespace MELNOVIK.ValneRia.iOS
{
	/// <summary>
	/// The iOS implementation of the shared compliance service. It subscribes to the delegate's
	/// events and uses GeoComplyClient for cancel, stop and public-IP calls.
	/// </summary>
	public class GeoComplyServiceIos : GeoComplyServiceBase
	{
		private const string Tag = nameof(GeoComplyServiceIos);

		/// <summary>
		/// One delegate serves every client callback, so the handlers wired in the constructor stay
		/// valid across init and uninit cycles.
		/// </summary>
		private readonly GeoComplyDelegate _gcDelegate = new GeoComplyDelegate();
		private GeoComplyClient _gcClient;
		private TaskCompletionSource<RequestLocationResp> _requestLocationCompletionSource;
		private bool _isMyIpServiceRunning;

		/// <summary>
		/// Logs through the app's ILogger, which must be registered by the time the service is made.
		/// </summary>
		public GeoComplyServiceIos() : this(SimpleIoc.Default.GetInstance<ILogger>())
		{
		}

		public GeoComplyServiceIos(ILogger logger) : base(logger)
		{
			_gcDelegate.GeolocationAvailable += OnGeolocationAvailable;
			_gcDelegate.GeolocationFailed += OnGeolocationFailed;
			_gcDelegate.OnUpdateLog += OnUpdateLog;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PlatformInit()
		{
			Logger.Debug(Tag, nameof(PlatformInit));
			if (_gcClient != null)
			{
				Logger.Warn(Tag, "Already initted. Doing nothing.");
				return;
			}
			// The delegate is set before any request, or results the client raises would have no
			// receiver.
			_gcClient = GeoComplyClient.SharedInstance;
			_gcClient.SetDelegate(_gcDelegate);
		}

		/// <summary>
		/// The SDK has no reason-code setting on iOS; the reason text goes with the request.
		/// </summary>
		protected override Task<RequestLocationResp> RequestLocation(GeoComplyEssentialData data, GCReasonCode reasonCode)
		{
			Logger.Debug(Tag, nameof(RequestLocation));
			if (_gcClient == null)
			{
				Logger.Error(Tag, "RequestLocation called while not initted.");
				throw new InvalidOperationException("GeoComplyServiceIos: PlatformInit must be called before RequestLocation.");
			}
			if (_requestLocationCompletionSource != null)
			{
				Logger.Error(Tag, "RequestLocation called while a location request is already in progress.");
				throw new InvalidOperationException("GeoComplyServiceIos: Location request is already in progress.");
			}

			_gcClient.UserId = data.userName;
			_gcClient.SetGeolocationReason(data.locationReason);
			_gcClient.SetUserSessionID(data.playerSessionId.ToString());
			_gcClient.SetLicense(data.licenseCode);

			// The IP monitor is started on the first request and left running until uninit.
			if (!_isMyIpServiceRunning)
			{
				_gcClient.StartMyIpServiceWithSuccess(onMyIpSuccess, onMyIpFailure);
				_isMyIpServiceRunning = true;
			}

			// Created before the request, because a callback raised during it must find it set.
			_requestLocationCompletionSource = new TaskCompletionSource<RequestLocationResp>();
			_gcClient.RequestGeolocation();
			return _requestLocationCompletionSource.Task;
		}

		#region Event handlers

		#region Geoclient event handlers 

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGeolocationAvailable(object sender, GeolocationAvailableEventArgs args)
		{
			Logger.Debug(Tag, $"OnGeolocationAvailable: Data=\"{args.Data}\"");
			// Results arriving with nothing pending, such as after a cancel, are dropped.
			var pending = _requestLocationCompletionSource;
			_requestLocationCompletionSource = null;
			pending?.TrySetResult(new RequestLocationResp(args.Data));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnGeolocationFailed(object sender, GeolocationFailedEventArgs args)
		{
			// GCError carries no code in this binding; the failure goes on as an unknown error with
			// the error's description.
			var message = args.Error?.Description;
			Logger.Debug(Tag, $"{nameof(OnGeolocationFailed)}: {message}");
			var pending = _requestLocationCompletionSource;
			_requestLocationCompletionSource = null;
			pending?.TrySetResult(new RequestLocationResp(-1, message));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUpdateLog(object sender, UpdateLogEventArgs args)
		{
			Logger.Debug(Tag, args.Message);
		}

		/// <summary>
		/// Success handler for StartMyIpServiceWithSuccess. It receives the public IP as a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void onMyIpSuccess(string ip)
		{
			// The IP change is acknowledged to the client before the base class is told.
			_gcClient?.AckMyIpSuccess();
			OnGeoComplyIpChangeSuccess(ip);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void onMyIpFailure(GCMyIpError error)
		{
			// GCMyIpError carries no code in this binding.
			OnGeoComplyIpChangeFailure(0, error?.Description, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
		}

		#endregion Geoclient event handlers

		#endregion Event handlers

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PlatformUninit()
		{
			Logger.Debug(Tag, nameof(PlatformUninit));
			if (_gcClient == null)
			{
				Logger.Warn(Tag, "Not initted. Doing nothing.");
				return;
			}
			// The IP service is stopped before the delegate is cleared, so no IP callback arrives
			// through a detached client.
			if (_isMyIpServiceRunning)
			{
				_gcClient.StopMyIpService();
				_isMyIpServiceRunning = false;
			}
			_gcClient.SetDelegate(null);
			_gcClient = null;
		}

		/// <summary>
		/// The parameter is the shared MELNOVIK.ValneRia.GCCancelReason, not the iOS binding
		/// enum of the same name. It must be mapped by value before CancelCurrentGeolocationReason
		/// is called. Its completion is received by OnCancelCurrentLocationRequestCompletion.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CancelLocationRequest(MELNOVIK.ValneRia.GCCancelReason gcCancelReason, string cancelDescription)
		{
			Logger.Debug(Tag, nameof(CancelLocationRequest));
			GCCancelReason reason;
			switch (gcCancelReason)
			{
				case MELNOVIK.ValneRia.GCCancelReason.AppEnterBackground:
					reason = GCCancelReason.ApplicationEntersBackground;
					break;
				case MELNOVIK.ValneRia.GCCancelReason.NoReason:
					reason = GCCancelReason.NoReason;
					break;
				case MELNOVIK.ValneRia.GCCancelReason.RequestNoLongerNeeded:
					reason = GCCancelReason.RequestNotNeeded;
					break;
				case MELNOVIK.ValneRia.GCCancelReason.RequestTakesTooLong:
					reason = GCCancelReason.LongRequest;
					break;
				case MELNOVIK.ValneRia.GCCancelReason.UserCancels:
					reason = GCCancelReason.UserCancels;
					break;
				default:
					reason = GCCancelReason.Other;
					break;
			}

			// The client is asked to cancel only while a request is pending; the local task is
			// cancelled either way.
			var pending = _requestLocationCompletionSource;
			_requestLocationCompletionSource = null;
			if (pending != null)
			{
				_gcClient?.CancelCurrentGeolocationReason(reason, cancelDescription, OnCancelCurrentLocationRequestCompletion);
				pending.TrySetCanceled();
			}
		}

		// - Callbacks

		#region CancelCurrentGeolocationRequest callbacks

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCancelCurrentLocationRequestCompletion(Boolean success, Foundation.NSString description)
		{
			Logger.Debug(Tag, $"Cancel completed: success={success}, {description}");
		}

		#endregion
	}
}
