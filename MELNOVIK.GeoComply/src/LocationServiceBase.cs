/*
 * Runs a server-directed location check for a logged-in player as a state machine. PlayerLogin
 * reads four credential values from the login response, initializes the platform and asks the
 * position API for its first command. Each reply command (WaitAndCheck, FetchLocation or Kill) is
 * handed to WaitAndCheck, to FetchLocation or to platform teardown, and those methods dispatch on
 * the next reply in turn, so the chain moves through fire-and-forget async void calls rather than
 * one loop. The shared _state field is set before each await and compared after it, so a
 * PlayerLogout that switches to Stopped makes pending continuations exit quietly. Subclasses
 * supply the platform location request, its cancellation and platform init and uninit.
 */
using GalaSoft.MvvmLight.Ioc;
using System;
using MELNOVIK.Geoloc;
using System.Threading.Tasks;
using System.Threading;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Platform;
using Newtonsoft.Json;

namespace MELNOVIK.GeoComply
{

    public abstract class LocationServiceBase : ILocationService
    {

        /// <summary>
        /// Result of the platform location request: success carries Data, failure carries ErrorCode
        /// and ErrorMessage, and each constructor sets the fields of the other case to null.
        /// FetchLocation forwards Data to UpdateLocation.
        /// </summary>
        protected class RequestLocationResp
        {
            public RequestLocationResp(string data)
            {
                Success = true;
                Data = data;
                ErrorCode = null;
                ErrorMessage = null;
            }
            public RequestLocationResp(int errorCode, string errorMessage)
            {
                Success = false;
                Data = null;
                ErrorCode = errorCode;
                ErrorMessage = errorMessage;
            }
            public bool Success { get; }
            public string Data { get; }
            public int? ErrorCode { get; }
            public string ErrorMessage { get; }
        }

        /// <summary>
        /// Most states name the await in progress. Stopped is entered at construction, on logout
        /// and on login failure, and those last two clear the credentials. In PosKill the platform
        /// is uninitialized but the credentials stay until PlayerLogout.
        /// </summary>
        public enum State
        {
            Stopped,
            PosInit,
            GcRequestLocation,
            PosLocationUpdate,
            WaitAndCheck,
            PosLocationCheck,
            PosKill
        }
        
        private const string Tag = "LocationServiceBase";

        /// <summary>
        /// Resolved from the MvvmLight default container when a subclass is constructed, so
        /// IPlatform must be registered before then.
        /// </summary>
        private readonly IPlatform _platform = SimpleIoc.Default.GetInstance<IPlatform>();

        protected readonly ILogger Logger;

        private State _state;

        /// <summary>
        /// These credentials are written by PlayerLogin and reset to null on login failure and
        /// logout. WaitAndCheck builds a fresh PosApiClient from them for each check.
        /// </summary>
        private string _baseUrl;
        private string _accessId;
        private string _sessionToken;
        private string _userToken;
        /// <summary>
        /// Set while WaitAndCheck's delay runs: it is assigned inside the using and reset to null
        /// in the finally. PlayerLogin and PlayerLogout cancel it to end the wait early.
        /// </summary>
        private CancellationTokenSource _waitAndCheckCancelSource;

        protected LocationServiceBase(ILogger logger)
        {
            this.Logger = logger;
            _state = State.Stopped;
        }

        public void AppStart() { /* nothing */ }
        public void AppSleep() { /* nothing */ }
        public void AppResume() { /* nothing */ }

        protected abstract void PlatformInit();
        protected abstract void PlatformUninit();
        /// <summary>
        /// reason is "Login" on the first fetch after PosInit and "SportsGamePlay" otherwise. The
        /// returned Data is sent to UpdateLocation.
        /// </summary>
        protected abstract Task<RequestLocationResp> RequestLocation(DetectionAttributes data, string reason);
        protected abstract void CancelLocationRequest();

        /// <summary>
        /// Being async void, callers cannot await this or see its errors. Failures inside the try
        /// are logged, the platform is uninitialized, the credentials are cleared and the state
        /// returns to Stopped. The null check sits before the try, so the catch does not handle it.
        /// </summary>
        public async void PlayerLogin(LoginResp loginResp)
        {
            Logger.Debug(Tag, nameof(PlayerLogin));
            if (loginResp == null) throw new ArgumentNullException(nameof(loginResp));
            // A warning, and any pending wait is cancelled; the login proceeds and overwrites the
            // stored tokens whatever the current state is.
            if (_state != State.Stopped)
            {
                Logger.Warn(Tag, $"{nameof(PlayerLogin)} called while state=={_state}");
                // Cancelling makes the running WaitAndCheck leave its loop without calling
                // CheckLocation.
                _waitAndCheckCancelSource?.Cancel();
            }
            try
            {
                if (loginResp.AuthDelegateData == null)
                {
                    Logger.Error(
                        Tag,
                        "LoginResp.AuthDelegateData is null. " +
                        "This probably means that the mobile service is not configured to use a player auth delegate " +
                        "that is compatible with the application's location services configuration.");
                    throw new Exception("AuthDelegateData is null");
                }

                // Platform-agnostic initialization
                if (!loginResp.AuthDelegateData.TryGetValue("Meltedor.PosApi.BaseUrl", out _baseUrl))
                {
                    throw new Exception("AuthDelegateData does not contain a Meltedor.PosApi.BaseUrl value.");
                }
                // TryGetValue writes straight into the fields, so if a later key is missing, the
                // earlier values stay set until the catch resets them.
                if (!loginResp.AuthDelegateData.TryGetValue("Meltedor.PosApi.AccessId", out _accessId))
                {
                    throw new Exception("AuthDelegateData does not contain a Meltedor.PosApi.AccessId value.");
                }
                if (!loginResp.AuthDelegateData.TryGetValue("Meltedor.SessionToken", out _sessionToken))
                {
                    throw new Exception("AuthDelegateData does not contain a Meltedor.SessionToken value.");
                }
                if (!loginResp.AuthDelegateData.TryGetValue("Meltedor.UserToken", out _userToken))
                {
                    throw new Exception("AuthDelegateData does not contain a Meltedor.UserToken value.");
                }

                Logger.Debug(Tag, "Checking for location permission...");
                // The permission result is only logged; the flow continues either way.
                bool hasPermission = await _platform.CheckLocationPermission();
                Logger.Debug(Tag, $"{nameof(hasPermission)}={hasPermission}");

                PlatformInit();
                var client = new PosApiClient(Logger, _baseUrl, _accessId, _sessionToken, _userToken);
                // The request is started, then the state is set, then the response is awaited, so
                // the check after the await detects a PlayerLogout made meanwhile.
                var response = client.InitializeLocation();
                ChangeState(State.PosInit);
                var location = await response;
                // Stopped here means logout happened during the call, so the method returns
                // quietly. Any other state goes to the catch, which resets to Stopped.
                if (_state != State.PosInit)
                {
                    var msg =
                        $"State changed from {State.PosInit} to {_state} " +
                        $"while waiting for {nameof(client.InitializeLocation)} response.";
                    if (_state == State.Stopped)
                    {
                        Logger.Debug(Tag, msg);
                        return;
                    }
                    throw new Exception(msg);
                }
                if (location.command == "WaitAndCheck")
                {
                    Logger.Info(Tag, $"{nameof(client.InitializeLocation)} returned WaitAndCheck command.");
                    // timeForNextCall (a long) is cast to int and used as the delay in
                    // milliseconds.
                    WaitAndCheck(
                        (int)location.Attributes.timeForNextCall,
                        location.Attributes.tokenId,
                        location.Attributes.minLocFlag);
                }
                else if (location.command == "FetchLocation")
                {
                    Logger.Info(Tag, $"{nameof(client.InitializeLocation)} returned FetchLocation command.");
                    // FetchLocation is async void, so this call returns once it reaches its first
                    // await and handles its own errors.
                    FetchLocation(location.Attributes, client);
                }
                else if (location.command == "Kill")
                {
                    Logger.Info(Tag, $"{nameof(client.InitializeLocation)} returned Kill command.");
                    // Kill stops checking but keeps the credentials; PlayerLogout from PosKill
                    // clears them.
                    PlatformUninit();
                    ChangeState(State.PosKill);
                }
                else
                {
                    throw new Exception(
                        $"{nameof(client.InitializeLocation)} response contained unrecognized command {location.command}");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Tag, ex);
                PlatformUninit();
                _baseUrl = null;
                _accessId = null;
                _sessionToken = null;
                _userToken = null;
                ChangeState(State.Stopped);
            }
        }

        // Method is async void. Can't await this method.
        private async void FetchLocation(DetectionAttributes data, PosApiClient client)
        {
            // Each pass asks the platform for a location with the current attributes and sends its
            // Data with the tokenId to UpdateLocation. A FetchLocation reply repeats the pass with
            // the new attributes, WaitAndCheck hands off and ends the loop, and Kill or a failure
            // tears down to PosKill.
            var attributes = data;
            try
            {
                while (true)
                {
                    // The state is PosInit only on the first pass when called from PlayerLogin.
                    // When called from WaitAndCheck it is PosLocationCheck, and on later passes it
                    // is PosLocationUpdate, so those give "SportsGamePlay".
                    string reason = _state == State.PosInit ? "Login" : "SportsGamePlay";

                    var response = RequestLocation(attributes, reason);
                    // While the state is GcRequestLocation, PlayerLogout calls
                    // CancelLocationRequest, and this await then ends in the TaskCanceledException
                    // catch below.
                    ChangeState(State.GcRequestLocation);
                    var gcLocResp = await response;
                    if (_state != State.GcRequestLocation)
                    {
                        var msg =
                            $"State changed from {State.GcRequestLocation} to {_state} " +
                            $"while waiting for {nameof(RequestLocation)} response.";
                        if (_state == State.Stopped)
                        {
                            Logger.Debug(Tag, msg);
                            return;
                        }
                        throw new Exception(msg);
                    }

                    var encryptedData = gcLocResp.Data;

                    // tokenId comes from the same attributes that drove this request, which ties
                    // the update to that server token.
                    var updateLocResponse = client.UpdateLocation(new LocationArgs
                    {
                        encryptedGeoComplyResponse = encryptedData,
                        tokenId = attributes.tokenId
                    });
                    ChangeState(State.PosLocationUpdate);
                    // This catch also takes the state-mismatch and unknown-command exceptions
                    // thrown below. Because TaskCanceledException derives from Exception, an
                    // UpdateLocation timeout also ends here as Kill, so the outer cancel catch
                    // sees only RequestLocation cancellations.
                    try
                    {
                        var updateResp = await updateLocResponse;
                        if (_state != State.PosLocationUpdate)
                        {
                            var msg =
                                $"State changed from {State.PosLocationUpdate} to {_state} " +
                                $"while waiting for {nameof(client.UpdateLocation)} response.";
                            if (_state == State.Stopped)
                            {
                                Logger.Debug(Tag, msg);
                                return;
                            }
                            throw new Exception(msg);
                        }
                        if (updateResp.command == "WaitAndCheck")
                        {
                            Logger.Info(Tag, $"{nameof(client.UpdateLocation)} returned WaitAndCheck command.");
                            WaitAndCheck(
                                (int) updateResp.Attributes.timeForNextCall,
                                updateResp.Attributes.tokenId,
                                updateResp.Attributes.minLocFlag);
                            // WaitAndCheck runs synchronously up to its Task.Delay, so the state
                            // is already WaitAndCheck when this loop exits.
                            break;
                        }
                        if (updateResp.command == "FetchLocation")
                        {
                            Logger.Info(Tag, $"{nameof(client.UpdateLocation)} returned FetchLocation command.");
                            attributes = updateResp.Attributes;
                            continue;
                        }
                        if (updateResp.command == "Kill")
                        {
                            Logger.Info(Tag, $"{nameof(client.UpdateLocation)} returned Kill command.");
                            PlatformUninit();
                            ChangeState(State.PosKill);
                            break;
                        }
                        throw new Exception(
                            $"{nameof(client.UpdateLocation)} response contained unrecognized command {updateResp.command}");
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(Tag, $"{nameof(client.UpdateLocation)} failed. Treating like a Kill command.");
                        Logger.Error(Tag, ex);
                        PlatformUninit();
                        ChangeState(State.PosKill);
                        break;
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // A cancelled platform request is only logged; the state is left as the canceller
                // set it.
                Logger.Debug(Tag, "A task was canceled.");
            }
            catch (Exception ex)
            {
                Logger.Error(Tag, $"{nameof(RequestLocation)} failed. Treating like a Kill command.");
                Logger.Error(Tag, ex);
                PlatformUninit();
                ChangeState(State.PosKill);
            }
        }

        /// <summary>
        /// Waits delayMs, then asks the server via CheckLocation and dispatches the reply the same
        /// way as the other methods. The two guards refuse a second wait while one is active or
        /// while a cancel source is still held.
        /// </summary>
        private async void WaitAndCheck(int delayMs, string tokenId, string minLocFlag)
        {
            // This method should not actually be called more than once simultaneously because
            // the state model requires a server reply for UpdateLocation or CheckLocation
            // before WaitAndCheck can be called again
            Logger.Debug(Tag, nameof(WaitAndCheck));
            if (_state == State.WaitAndCheck)
            {
                Logger.Error(Tag, $"{nameof(WaitAndCheck)} called while already waiting");
                throw new InvalidOperationException($"{nameof(WaitAndCheck)} called while already waiting");
            }
            if (_waitAndCheckCancelSource != null)
            {
                Logger.Error(Tag, $"State is {_state} but {nameof(_waitAndCheckCancelSource)} is non-null. This should not be possible.");
                throw new InvalidOperationException(
                    $"State is {_state} but {nameof(_waitAndCheckCancelSource)} is non-null. This should not be possible.");
            }

            // The loop only runs again when CheckLocation returns a command other than the three
            // handled. It then waits delayMs again and re-checks with the same tokenId and
            // minLocFlag.
            while (true)
            {
                var waitCanceled = false;
                try
                {
                    // The source is stored in the field, not a local, so PlayerLogin and
                    // PlayerLogout can cancel it. The finally resets the field after disposal so
                    // the guard above passes on the next call.
                    using (_waitAndCheckCancelSource = new CancellationTokenSource())
                    {
                        try
                        {
                            // The field is assigned before the state becomes WaitAndCheck, which
                            // PlayerLogout relies on when it calls Cancel on it in that state.
                            ChangeState(State.WaitAndCheck);
                            Logger.Debug(Tag, $"Delaying for {delayMs}ms...");
                            await  Task.Delay(delayMs, _waitAndCheckCancelSource.Token);
                        }
                        catch (TaskCanceledException)
                        {
                            Logger.Debug(Tag, "WaitAndCheck canceled");
                            waitCanceled = true;
                        }
                    }
                }
                finally
                {
                    _waitAndCheckCancelSource = null;
                }

                // After a cancel the state is left to the canceller: Stopped after logout, PosInit
                // onward after a new login.
                if (waitCanceled)
                {
                    break;
                }

                if (_state != State.WaitAndCheck)
                {
                    throw new Exception(
                        $"State changed from {State.WaitAndCheck} to {_state} " +
                        $"while waiting for {nameof(WaitAndCheck)} delay to expire.");
                }

                // There is no way to look up the original PosApiClient that
                // provided us with the wait and check timeout, so a new one is created.
                var client = new PosApiClient(Logger, _baseUrl, _accessId, _sessionToken, _userToken);
                
                // Same ordering as elsewhere: start the request, set PosLocationCheck, then await
                // and compare the state.
                var response = client.CheckLocation(tokenId, minLocFlag);
                ChangeState(State.PosLocationCheck);
                try
                {
                    var locResp = await response;
                    if (_state != State.PosLocationCheck)
                    {
                        var msg =
                            $"State changed from {State.PosLocationCheck} to {_state} " +
                            $"while waiting for {nameof(client.CheckLocation)} response.";
                        if (_state == State.Stopped)
                        {
                            Logger.Debug(Tag, msg);
                            break;
                        }
                        throw new Exception(msg);
                    }
                    if (locResp.command == "WaitAndCheck")
                    {
                        Logger.Info(Tag, $"{nameof(client.CheckLocation)} returned WaitAndCheck command.");
                        // The nested call starts a new wait after this one's cancel source was
                        // reset. The break ends this loop so only one wait stays active.
                        WaitAndCheck(
                            (int) locResp.Attributes.timeForNextCall,
                            locResp.Attributes.tokenId,
                            locResp.Attributes.minLocFlag);
                        break;
                    }
                    if (locResp.command == "FetchLocation")
                    {
                        Logger.Info(Tag, $"{nameof(client.CheckLocation)} returned FetchLocation command.");
                        FetchLocation(locResp.Attributes, client);
                        break;
                    }
                    if (locResp.command == "Kill")
                    {
                        Logger.Info(Tag, $"{nameof(client.CheckLocation)} returned Kill command.");
                        PlatformUninit();
                        ChangeState(State.PosKill);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(Tag, $"{nameof(client.CheckLocation)} threw an exception.");
                    Logger.Error(Tag, ex);
                    PlatformUninit();
                    ChangeState(State.PosKill);
                    break;
                }
            }
        }

        /// <summary>
        /// Cancels whatever is pending for the current state, then uninitializes the platform,
        /// clears the credentials and sets Stopped. It still runs this teardown when already
        /// Stopped, after the warning.
        /// </summary>
        public void PlayerLogout()
        {
            Logger.Debug(Tag, nameof(PlayerLogout));
            if (_state == State.Stopped)
            {
                Logger.Warn(Tag, $"{nameof(PlayerLogout)} called while state=={_state}");
            }
            switch (_state)
            {
                case State.Stopped:
                case State.PosInit:
                case State.PosLocationUpdate:
                case State.PosLocationCheck:
                case State.PosKill:
                {
                    // no waiting HTTP calls.
                    PlatformUninit();
                    _baseUrl = null;
                    _accessId = null;
                    _sessionToken = null;
                    _userToken = null;
                    ChangeState(State.Stopped);
                    break;
                }
                case State.GcRequestLocation:
                {
                    // The platform request is cancelled first. FetchLocation's await then either
                    // throws TaskCanceledException or completes, sees Stopped and returns.
                    CancelLocationRequest();
                    goto case State.Stopped;
                }
                case State.WaitAndCheck:
                {
                    // Cancelling makes Task.Delay throw, and WaitAndCheck leaves without
                    // contacting the server.
                    _waitAndCheckCancelSource.Cancel();
                    goto case State.Stopped;
                }
                default:
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Apart from the constructor, every write of _state goes through here. Setting the same
        /// state again neither writes nor logs.
        /// </summary>
        private void ChangeState(State newState)
        {
            if (newState == _state) return;
            var oldState = _state;
            _state = newState;
            Logger.Debug(Tag, $"State changed to {newState} (was {oldState}).");
        }
    }
}
