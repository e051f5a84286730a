/*
 * Adapts the GeoComply Android client to GeoComplyServiceBase and turns its callback-based
 * geolocation into a Task. PlatformInit takes the client singleton and hands it one
 * GeoComplyListener, whose events this class subscribes to in its constructor. RequestLocation
 * copies the caller's data onto the client, starts IP monitoring if it is not running, stores a
 * TaskCompletionSource and triggers geolocation. The available or failed callback completes that
 * task, and CancelLocationRequest cancels it. An IP-change success sets a flag that tags only the
 * next request. PlatformInit must run before RequestLocation, which throws otherwise, and
 * PlatformUninit unwires the client.
 */
using System.Threading.Tasks;
using Android.App;
using Com.Geocomply.Client;

namespace MELNOVIK.ValneRia.Droid
{
    public class GeoComplyDroidService : GeoComplyServiceBase
    {
        private const string Tag = nameof(GeoComplyDroidService);

        /// <summary>
        /// The same instance serves as the client's event listener, its device-config listener, the
        /// listener for the IP service and the cancellation listener, so every callback from the
        /// client arrives through these events.
        /// </summary>
        private readonly GeoComplyListener _gcListener = new GeoComplyListener();
        /// <summary>
        /// Null means not initialised: PlatformInit sets it, PlatformUninit clears it,
        /// RequestLocation throws while it is null, and IsGeolocationRequestInProgress then falls
        /// back to the base.
        /// </summary>
        private GeoComplyClient? _gcClient;
        /// <summary>
        /// Non-null only while a request is pending, from RequestLocation until a geolocation
        /// callback or CancelLocationRequest clears it, which also makes it the guard against
        /// overlapping requests.
        /// </summary>
        private TaskCompletionSource<RequestLocationResp>? _requestLocationCompletionSource;
        /// <summary>
        /// Set by each IP-change success and consumed by the next RequestLocation, so several
        /// successes between two requests still tag only one request.
        /// </summary>
        private bool _isIpChangeSuccess = false;

        public GeoComplyDroidService(MELNOVIK.Platform.ILogger logger) : base(logger)
        {
            _gcListener.GeolocationAvailable += OnGeolocationAvailable;
            _gcListener.GeolocationFailed += OnGeolocationFailed;
            _gcListener.GeoComplyIpChangeSuccess += OnGeoComplyIpChangeSuccess;
            _gcListener.GeoComplyIpChangeFailure += OnGeoComplyIpChangeFailure;
        }

        protected override void PlatformInit()
        {
            Logger.Debug(Tag, nameof(PlatformInit));
            // Repeated calls do nothing, so the client and its listeners are not replaced.
            if (_gcClient != null)
            {
                Logger.Warn(Tag, "Already initted. Doing nothing.");
                return; // Already initted. Don't re-init.
            }
            try
            {
                InitializingGcClient();
            }
            catch (System.Exception e)
            {
                e.Message.ToString();
            }
        }

        private void InitializingGcClient()
        {
            _gcClient = GeoComplyClient.GetInstance(Android.App.Application.Context);
            _gcClient.EventListener = _gcListener;
            _gcClient.DeviceConfigEventListener = _gcListener;
        }

        protected override void PlatformUninit()
        {
            Logger.Debug(Tag, nameof(PlatformUninit));
            if (_gcClient == null)
            {
                Logger.Warn(Tag, "Not initted. Doing nothing.");
                return; // Not initted. Already uninitted. Don't re-uninit, especially if we're in the middle of a request.
            }
            // Stops the IP monitoring that RequestLocation started. Nulling the field afterwards
            // makes later RequestLocation calls throw until PlatformInit runs again.
            _gcClient.StopMyIpService();
            _gcClient.EventListener = null;
            _gcClient.DeviceConfigEventListener = null;
            _gcClient = null;
        }

        protected override Task<RequestLocationResp> RequestLocation(GeoComplyEssentialData data, GCReasonCode gcReasonCode)
        {
            Logger.Debug(Tag, nameof(RequestLocation));
            if (_gcClient == null)
            {
                Logger.Error(Tag, "RequestLocation called while not initted.");
                throw new System.InvalidOperationException("GeoComplyDroidService: PlatformInit must be called before RequestLocation.");
            }
            // Only one request may be pending. A second call throws instead of replacing the
            // source whose task the first caller is awaiting.
            if (_requestLocationCompletionSource != null)
            {
                Logger.Error(Tag, "RequestLocation called while a location request is already in progress.");
                throw new System.InvalidOperationException("GeoComplyDroidService: Location request is already in progress.");
            }

            // These settings live on the shared client and are rewritten on every request, so each
            // request carries the current caller's values. ReasonCode is null for reason codes
            // that GetReasonCode does not map.
            _gcClient.UserId = data.userName;
            _gcClient.GeolocationReason = data.locationReason;
            _gcClient.ReasonCode = GetReasonCode(gcReasonCode);
            _gcClient.CustomFields.Put("Session_Id", data.playerSessionId.ToString());
            _gcClient.SetLicense(data.licenseCode);

            // IP monitoring starts lazily with the first request, and later requests reuse the
            // running service.
            if (!_gcClient.IsMyIpServiceRunning)
            {
                _gcClient.StartMyIpService(_gcListener);
            }

            // Example: an IP success arrives, so the next request adds "geo_ip_detect" and resets
            // the flag; the request after that adds nothing new unless another success came in.
            if (_isIpChangeSuccess)
            {
                _gcClient.CustomFields.Put("geo_ip_detect", "gc_ip_change_detect");
                //if _isIpChangeSuccess = true then this will be triggered once geolocation pass. 
                //flag will be reset whether geolocation is pass or fail.
                _isIpChangeSuccess = false;
            }

            // The source is stored before RequestGeolocation, so even a callback raised during
            // that call finds it.
            _requestLocationCompletionSource = new TaskCompletionSource<RequestLocationResp>();
            _gcClient.RequestGeolocation();
            return _requestLocationCompletionSource.Task;
        }

        protected override bool IsGeolocationRequestInProgress() 
            => (_gcClient == null) ? base.IsGeolocationRequestInProgress() : _gcClient.IsGeolocationInProgress;

        private void OnGeolocationAvailable(object? sender, GeolocationAvailableEventArgs args)
        {
            Logger.Debug(Tag, $"OnGeolocationAvailable: Data=\"{args.Data}\"");

            // Callbacks with no pending request, such as one arriving after a cancel, are ignored.
            if (_requestLocationCompletionSource != null)
            {
                _requestLocationCompletionSource.SetResult(new RequestLocationResp(args.Data));
                // Clearing the field lets the next RequestLocation pass its in-progress guard.
                _requestLocationCompletionSource = null;
            }
        }

        private void OnGeolocationFailed(object? sender, GeolocationFailedEventArgs args)
        {
            Logger.Debug(Tag, $"{nameof(OnGeolocationFailed)}: ErrorCode={args.ErrorCode}, ErrorMessage=\"{args.ErrorMessage}\"");

            if (_requestLocationCompletionSource != null)
            {
                // A failure completes the task normally rather than faulting it, so the caller
                // distinguishes the outcome by the contents of RequestLocationResp.
                _requestLocationCompletionSource.SetResult(new RequestLocationResp(args.ErrorCode.Code, args.ErrorMessage));
                _requestLocationCompletionSource = null;
            }
        }
        
        private void OnGeoComplyIpChangeFailure(object? sender, GeoComplyClientIpChangeFailureEventArgs e)
        {
            OnGeoComplyIpChangeFailure(e.ErrorCode, e.ErrorMessage, e.Timestamp);
        }

        private void OnGeoComplyIpChangeSuccess(object? sender, GeoComplyClientIpChangeSuccessEventArgs e)
        {
            // Acknowledges the IP to the client, arms the flag for the next request, and passes
            // the IP to the base overload.
            _gcClient?.AckMyIpSuccess();
            _isIpChangeSuccess = true;
            OnGeoComplyIpChangeSuccess(e.Ip);
        }
        
        protected override void CancelLocationRequest(GCCancelReason gcCancelReason, string cancelDescription)
        {
            Logger.Debug(Tag, nameof(CancelLocationRequest));
            // Others is the starting value, so a number outside the six defined members also maps
            // to Others.
            CancelReason cancelReason = CancelReason.Others;
            switch (gcCancelReason)
            {
                case GCCancelReason.AppEnterBackground:
                    cancelReason = CancelReason.AppEnterBackground;
                    break;
                case GCCancelReason.NoReason:
                    cancelReason = CancelReason.NoReason;
                    break;
                case GCCancelReason.Others:
                    cancelReason = CancelReason.Others;
                    break;
                case GCCancelReason.RequestNoLongerNeeded:
                    cancelReason = CancelReason.RequestNoLongerNeeded;
                    break;
                case GCCancelReason.RequestTakesTooLong:
                    cancelReason = CancelReason.RequestTakesTooLong;
                    break;
                case GCCancelReason.UserCancels:
                    cancelReason = CancelReason.UserCancels;
                    break;
                default:
                    break;
            }

            // Nothing is cancelled on the client when it is uninitialised or idle. The listener
            // passed here receives OnGeolocationCancellationFinished.
            if (_gcClient?.IsGeolocationInProgress ?? false)
            {
                _gcClient.CancelCurrentGeolocation(cancelReason, cancelDescription, _gcListener);
            }

            if (_requestLocationCompletionSource != null)
            {
                // Awaiting callers see a cancelled task. TrySetCanceled does not throw if the task
                // is already complete, and clearing the field makes any late callback a no-op.
                _requestLocationCompletionSource.TrySetCanceled();
                _requestLocationCompletionSource = null;
            }
        }

        /// <summary>
        /// Maps only six of the 45 GCReasonCode members, for example Login to ReasonCode.Login.
        /// Every other member, such as Registration, returns null.
        /// </summary>
        private ReasonCode? GetReasonCode(GCReasonCode reasonCode)
        {
            switch (reasonCode)
            {
                case GCReasonCode.Interval:
                    return ReasonCode.Interval;
                case GCReasonCode.IpChange:
                    return ReasonCode.IpChange;
                case GCReasonCode.PostIntervalForeground:
                    return ReasonCode.PostIntervalForeground;
                case GCReasonCode.PreWager:
                    return ReasonCode.PreWager;
                case GCReasonCode.Login:
                    return ReasonCode.Login;
                case GCReasonCode.UserDrivenRetry:
                    return ReasonCode.UserDrivenRetry;
                default:
                    return null;
            }
        }
    }
}
