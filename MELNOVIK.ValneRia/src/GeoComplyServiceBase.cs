/*
 * Runs a location-verification cycle for a logged-in player. It gets a license from the operator's
 * mobile service, asks the platform subclass for an encrypted location through RequestLocation,
 * has the server decrypt and validate it, and then waits out the returned expiry before rechecking
 * with the server. Progress is recorded in _state through ChangeState, and after each await the
 * code compares _state with the value it set, so it can tell when a logout or another flow stepped
 * in. PlayerLogin and FetchLocationForBetPlacement wait on one shared TaskCompletionSource, which
 * is completed only through SetRequestLocationTaskResult or AppSleep. AppStart must finish first,
 * because it resolves the services that every server call uses.
 */
using System;
using MELNOVIK.Platform;
using System.Threading;
using System.Linq;
using System.Diagnostics;
using System.Threading.Tasks;
using MELNOVIK.AppServices;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.GeoComply;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Model;
using MELNOVIK.Services;
using Application = Xamarin.Forms.Application;

namespace MELNOVIK.ValneRia
{
    /// <summary>
    /// Abstract base class whose subclasses supply the platform hooks: init and uninit, the SDK
    /// location request and its cancellation. They report IP changes back through the two protected
    /// callbacks.
    /// </summary>
    public abstract class GeoComplyServiceBase : IGeoComplyService
    {
        /// <summary>
        /// Category string passed to every Logger call in this class.
        /// </summary>
        const string Tag = "GeoComplyServiceBase";

        private IPlatform _platform;

        protected ILogger Logger;
        /// <summary>
        /// Resolved in AppStart. Every server call builds a fresh MobileAppService from this
        /// factory, so nothing that talks to the server works until AppStart has resolved it.
        /// </summary>
        private IApiServiceFactory _svcFactory;
        /// <summary>
        /// Overwritten before each server call and holds only the client for the most recent
        /// request.
        /// </summary>
        private MobileAppService _mobileServiceClient;
        private InteractionService _interact;
        /// <summary>
        /// Set by the catch in WaitAndCheck. Callers read it right after calling WaitAndCheck,
        /// which works because that async void method runs synchronously until its first await, so
        /// a precondition throw sets the flag before the call returns.
        /// </summary>
        private bool _isWaitAndCheckthrowsException;
        /// <summary>
        /// Set by PlayerLogin and cleared by PlayerLogout. It gates the IP-change callbacks and the
        /// refetch on resume.
        /// </summary>
        private bool _isPlayerLoggedIn;
        /// <summary>
        /// Created fresh on each login and nulled on logout. Holds the user name, session id,
        /// license and the reason for the current fetch.
        /// </summary>
        private GeoComplyEssentialData _geoComplyEssentials;

        /// <summary>
        /// The pending result shared by login and bet placement. Null means nobody is waiting for a
        /// location result.
        /// </summary>
        private TaskCompletionSource<bool> _requestLocationCompletionSource;

        private static readonly object _waitAndCheckLockObject = new object();

        /// <summary>
        /// Current step of the cycle. It is changed only through ChangeState.
        /// </summary>
        private State _state;

        /// <summary>
        /// Non-null only while WaitAndCheck is inside its delay. InvalidateLocation and
        /// PlayerLogout cancel it to end the cycle early.
        /// </summary>
        private CancellationTokenSource _waitAndCheckCancelSource;
        /// <summary>
        /// True while FetchLocationForBetPlacement is running. Error paths check it to decide
        /// whether to show dialogs and retry prompts, and they fail silently otherwise.
        /// </summary>
        private bool _isBetPlacement;
        /// <summary>
        /// Set by AppSleep and cleared 100 ms into AppResume. While it is set, the expiry recheck
        /// marks the location invalid instead of calling the server.
        /// </summary>
        private bool _isAppInSleepState;

        /// <summary>
        /// Written by nearly every outcome path. The location counts as valid only after a
        /// successful validation or a server recheck with a positive expiry.
        /// </summary>
        public bool IsPlayerInValidLocation { get; set; }
        /// <summary>
        /// Guards against overlapping fetches: FetchLocation returns at once while this is set.
        /// </summary>
        private bool _isFetchLocationInProgress;
        /// <summary>
        /// Counts every fetch that gets past the guard, so a fetch's finally block can tell whether
        /// a newer fetch started after it.
        /// </summary>
        private int _fetchLocationCount;

        protected abstract void PlatformInit();

        protected abstract void PlatformUninit();

        /// <summary>
        /// Runs the platform SDK location request. It is called once per fetch and must return
        /// either encrypted data or an error code with a message.
        /// </summary>
        protected abstract Task<RequestLocationResp> RequestLocation(GeoComplyEssentialData data,
            GCReasonCode reasonCode);

        /// <summary>
        /// Called when an IP change invalidates the location and when logout happens while an SDK
        /// request is running.
        /// </summary>
        protected abstract void CancelLocationRequest(GCCancelReason cancelReason, string cancelDescription);

        /// <summary>
        /// Steps in cycle order: PosInit while the license is fetched, GcRequestLocation while the
        /// SDK runs, PosLocationUpdate while the server decrypts, WaitAndCheck during the expiry
        /// delay, PosLocationCheck during the server recheck, and PosKill after a failure.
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

        /// <summary>
        /// The chosen value's ToString text is stored as locationReason in the data sent to the
        /// SDK.
        /// </summary>
        public enum Reason
        {
            Login,
            BackgroundToForeground,
            IPAddressChange,
            IPChangeFailureSSLError,
            SportsGamePlay,
            LicenseExpired
        }

        /// <summary>
        /// Each constructor fills exactly one side: Data on success, or ErrorCode and ErrorMessage
        /// on failure. Success tells callers which side is set.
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
        /// Starts Stopped. The services are resolved later in AppStart, not here.
        /// </summary>
        protected GeoComplyServiceBase(ILogger logger)
        {
            Logger = logger;
            _state = State.Stopped;
        }

        /// <summary>
        /// Ignored when no player is logged in. Otherwise it drops the current verification and
        /// starts a new fetch tagged as an IP change; if a fetch is still running, that
        /// FetchLocation call returns without starting another.
        /// </summary>
        protected void OnGeoComplyIpChangeSuccess(string ip)
        {
            if (_isPlayerLoggedIn)
            {
                InvalidateLocation(GCCancelReason.Others, "Ip has changed");
                FetchLocation(Reason.IPAddressChange, GCReasonCode.IpChange);
            }
        }

        /// <summary>
        /// Of the failure codes, only 703 triggers invalidation and a refetch. Every other code is
        /// ignored.
        /// </summary>
        protected void OnGeoComplyIpChangeFailure(int errorCode, string errorMessage, long timestamp)
        {
            if (_isPlayerLoggedIn && errorCode == 703)
            {
                InvalidateLocation(GCCancelReason.Others, "Ip change failure with SSL Error");
                FetchLocation(Reason.IPChangeFailureSSLError, GCReasonCode.IpChange);
            }
        }

        /// <summary>
        /// Marks the location invalid, cancels any pending expiry wait so no recheck runs, notifies
        /// listeners and releases any waiter with false. Only after that does it tell the platform
        /// to cancel its SDK request.
        /// </summary>
        private void InvalidateLocation(GCCancelReason reason, string cancelDesc)
        {
            IsPlayerInValidLocation = false;
            _waitAndCheckCancelSource?.Cancel();
            _isBetPlacement = false;
            PlayerValidLocationChanged?.Invoke(this, null);
            SetRequestLocationTaskResult(false);
            CancelLocationRequest(reason, cancelDesc);
        }

        /// <summary>
        /// Async void, so callers do not wait for it. The three services are assigned only after
        /// the permission check completes.
        /// </summary>
        public async void AppStart()
        {
            await Helpers.CheckLocationServicePermissions();
            _platform = SimpleIoc.Default.GetInstance<IPlatform>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
        }

        /// <summary>
        /// During bet placement, the waiter is released with false so the bet flow does not hang
        /// while the app is in the background. IsPlayerInValidLocation is left unchanged here.
        /// </summary>
        public void AppSleep()
        {
            _isAppInSleepState = true;

            if (_isPlayerLoggedIn && _isBetPlacement)
            {
                _isBetPlacement = false;
                PlayerValidLocationChanged?.Invoke(this, null);
                var completionSource = _requestLocationCompletionSource;
                _requestLocationCompletionSource = null;
                completionSource?.SetResult(false);
            }
        }

        /// <summary>
        /// After a 100 ms delay it clears the sleep flag. It refetches only when the player is
        /// logged in, permission is granted, a license is held or can be obtained, and the location
        /// is not currently valid.
        /// </summary>
        public async void AppResume()
        {
            await Task.Delay(100);
            _isAppInSleepState = false;
            var hasPermission = _isPlayerLoggedIn;
            if (hasPermission)
                hasPermission = await Helpers.CheckLocationServicePermissions();

            if (hasPermission)
            {
                // Retrieving a license here moves the state to PosInit as a side effect.
                if (string.IsNullOrEmpty(_geoComplyEssentials.licenseCode))
                {
                    _geoComplyEssentials.licenseCode = await RetrieveGeoComplyLicenseFromOperator();
                }

                if (!string.IsNullOrEmpty(_geoComplyEssentials.licenseCode))
                {
                    if (!IsPlayerInValidLocation)
                    {
                        FetchLocation(Reason.BackgroundToForeground, GCReasonCode.PostIntervalForeground);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false with an alert when there is no network, and returns false without fetching
        /// when no license can be obtained. Otherwise it awaits the shared waiter, which the
        /// fetch's outcome paths complete.
        /// </summary>
        public async Task<bool> FetchLocationForBetPlacement()
        {
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                await _interact.DisplayAlert(Application.Current.Resources["Network.ConnectionError"] as string, Application.Current.Resources["Network.ConnectionErrorDescription"] as string, "OK");

                return false;
            }

            // Set before the license request so that API errors raised during it already show
            // bet-placement dialogs through HandleApiException.
            _isBetPlacement = true;

            if (string.IsNullOrEmpty(_geoComplyEssentials.licenseCode))
            {
                _geoComplyEssentials.licenseCode = await RetrieveGeoComplyLicenseFromOperator();
            }

            if (!string.IsNullOrEmpty(_geoComplyEssentials.licenseCode))
            {
                // Reuses a waiter that already exists, for example one created by PlayerLogin, so
                // both callers receive the same result. If a fetch is already running, the
                // FetchLocation call below returns at once and this await takes whatever that
                // fetch produces.
                _requestLocationCompletionSource ??= new TaskCompletionSource<bool>();
                FetchLocation(Reason.SportsGamePlay, GCReasonCode.PreWager);

                var locationResult = await _requestLocationCompletionSource.Task;
                _isBetPlacement = false;
                return locationResult;
            }
            _isBetPlacement = false;
            return false;
        }

        /// <summary>
        /// Records the login, creates the essentials and a new waiter, then gets permission and a
        /// license before starting the fetch. Every exception, including the two thrown here, ends
        /// up in the catch below and yields false.
        /// </summary>
        public async Task<bool> PlayerLogin(LoginResp loginResp)
        {
            try
            {
                _isPlayerLoggedIn = true;
                _geoComplyEssentials = new GeoComplyEssentialData();
                _geoComplyEssentials.userName = loginResp.Player.AcctNum;
                _geoComplyEssentials.playerSessionId = loginResp.PlayerSessionID;
                Logger.Debug(Tag, "PlayerLogin");

                if (_requestLocationCompletionSource != null)
                {
                    throw new InvalidOperationException(
                        "GeoComplyServiceBase: Location request is already in progress.");
                }

                _requestLocationCompletionSource = new TaskCompletionSource<bool>();

                if (loginResp == null)
                {
                    throw new ArgumentNullException(nameof(loginResp));
                }

                // A leftover state from an earlier session is reset to Stopped before the new
                // cycle starts.
                if (_state != State.Stopped)
                {
                    ChangeState(State.Stopped);
                    Logger.Warn(Tag, $"{nameof(PlayerLogin)} called while state=={_state}");
                }

                Logger.Debug(Tag, "Checking for location permission...");
                bool hasPermission = await Helpers.CheckLocationServicePermissions();
                Logger.Debug(Tag, $"hasPermission={hasPermission}");
                // Without permission the waiter is dropped and login verification reports false.
                if (!hasPermission)
                {
                    _requestLocationCompletionSource = null;

                    return false;
                }

                // The license request sets the state to PosInit, which the check below depends on.
                // If PlayerLogout runs during this await, the state becomes Stopped and the method
                // returns false quietly, while any other state throws into the catch.
                _geoComplyEssentials.licenseCode = await RetrieveGeoComplyLicenseFromOperator();

                // `await` can yield and give another thread a chance to change our state. If this happens,
                // bail out because another part of the code has started an async operation which needs the
                // current state to be PosInit when its response arrives.
                if (_state != State.PosInit)
                {
                    string errorStr = $"State changed from {State.PosInit} to {_state} while waiting for " +
                                      $"GeoComplyLicense response.";
                    if (_state == State.Stopped)
                    {
                        Logger.Debug(Tag, errorStr);

                        return false;
                    }

                    throw new Exception(errorStr);
                }

                // An empty license means the operator call failed or returned nothing, so there is
                // nothing to verify with.
                if (string.IsNullOrEmpty(_geoComplyEssentials.licenseCode))
                {
                    IsPlayerInValidLocation = false;
                    _requestLocationCompletionSource = null;
                    return false;
                }


                // FetchLocation is async void and continues on its own. The result comes back only
                // when one of its outcome paths completes the waiter.
                FetchLocation(Reason.Login, GCReasonCode.Login);
                return await _requestLocationCompletionSource.Task;
            }
            catch (Exception ex)
            {
                // Any failure stops the cycle and drops the waiter, so a later login can create a
                // new one.
                Logger.Error(Tag, ex);
                ChangeState(State.Stopped);
                _requestLocationCompletionSource = null;
                return false;
            }
        }

        /// <summary>
        /// Sends the current license, or an empty string if there is none, and returns the new
        /// license. On a null or empty response, or on an exception, it returns an empty string;
        /// exceptions go to HandleApiException, which shows dialogs only during bet placement.
        /// </summary>
        private async Task<string> RetrieveGeoComplyLicenseFromOperator()
        {
            try
            {
                _mobileServiceClient = _svcFactory.CreateMobileAppService();
                ChangeState(State.PosInit);
                var retrieveGeoLoactionTask = _mobileServiceClient.GCC_GetLicense(new GCC_LicenseRequest
                    { OldLicenseString = string.IsNullOrEmpty(_geoComplyEssentials.licenseCode) ? string.Empty : _geoComplyEssentials.licenseCode });
                var geoLocationResponse = await retrieveGeoLoactionTask;
                if (geoLocationResponse != null && !string.IsNullOrEmpty(geoLocationResponse.License))
                {

                    return geoLocationResponse.License;
                }
            }
            catch (Exception ex)
            {
                HandleApiException(ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// One fetch: platform init, the SDK request, server decryption, then either
        /// HandleDecryptResponse or the error-code handler. The outcome reaches waiting callers
        /// only through SetRequestLocationTaskResult.
        /// </summary>
        private async void FetchLocation(Reason reason, GCReasonCode reasonCode)
        {
            if (_isFetchLocationInProgress)
            {
                return;
            }
            // A retry started from inside this fetch takes the flag over, so only the latest fetch clears it.
            var fetchNumber = ++_fetchLocationCount;
            try
            {
                _isFetchLocationInProgress = true;
                PlatformInit();
                _geoComplyEssentials.locationReason = reason.ToString();
                Console.WriteLine("Fetch Location SDK - Start Time" + DateTime.Now.ToString());

                // The SDK task is started before the state changes to GcRequestLocation. The check
                // after the await then tells whether logout or another flow moved the state
                // meanwhile.
                var requestLocationTask = RequestLocation(_geoComplyEssentials, reasonCode);
                ChangeState(State.GcRequestLocation);
                var requestLocationResp = await requestLocationTask;
                Console.WriteLine("Fetch Location SDK - End Time" + DateTime.Now.ToString());

                // `await` can yield and give another thread a chance to change our state. If this happens,
                // bail out because another part of the code has started an async operation which needs the
                // current state to be GcRequestLocation when its response arrives.
                if (_state != State.GcRequestLocation)
                {
                    // Only Stopped ends the fetch here. Any other unexpected state is put into a
                    // message that is not used, and the response is still processed.
                    string errorStr = $"State changed from {State.GcRequestLocation} to {_state} while " +
                                      $"waiting for {nameof(RequestLocation)} response.";
                    if (_state == State.Stopped)
                    {
                        Logger.Debug(Tag, errorStr);

                        return;
                    }
                }

                GCC_GeoLocationResponse geoLocationResponse = null;
                // On an SDK failure, HandleErrorCodesFromGCC decides between a retry prompt, a
                // license refresh and failing the waiter, so this fetch stops here.
                if (requestLocationResp.Success)
                {
                    // Sets the state to PosLocationUpdate and returns null if the server call
                    // throws.
                    geoLocationResponse = await DecryptLocationData(requestLocationResp);
                }
                else
                {
                    await HandleErrorCodesFromGCC(requestLocationResp, reasonCode);
                    return;
                }

                // `await` can yield and give another thread a chance to change our state. If this happens,
                // bail out because another part of the code has started an async operation which needs the
                // current state to be PosLocationUpdate when its response arrives.
                try
                {

                    if (_state != State.PosLocationUpdate)
                    {
                        string errorStr = $"State changed from {State.PosLocationUpdate} to {_state} " +
                                          $"while waiting for UpdateLocation response.";
                        if (_state == State.Stopped)
                        {
                            Logger.Debug(Tag, errorStr);

                            return;
                        }
                    }
                    if (geoLocationResponse != null)
                    {
                        await HandleDecryptResponse(geoLocationResponse);
                    }
                    else
                    {
                        // A null response means the decryption call failed, so waiters get false.
                        SetRequestLocationTaskResult(false);
                    }
                }
                catch (Exception ex)
                {

                    Logger.Error(Tag, "GC_RequestLocation or DecryptAndUpdateLocation failed. Treating like a Kill command.");
                    Logger.Error(Tag, ex);
                    // Exceptions while handling the decrypted response move the state to PosKill.
                    ChangeState(State.PosKill);
                }
            }
            catch (TaskCanceledException)
            {
                // A canceled task ends the fetch quietly. The finally block below still runs.
                Logger.Debug(Tag, "A task was canceled.");
                return;
            }
            catch (Exception ex)
            {
                Logger.Error(Tag, ex);
                return;
            }
            finally
            {
                // The flag is cleared on every exit path, including early returns and caught
                // exceptions, unless a retry started from this fetch holds it by now.
                if (fetchNumber == _fetchLocationCount)
                {
                    // Example: fetch 1 sets the count to 1, then the user's retry starts fetch 2,
                    // which sets it to 2. When fetch 1's finally runs, 1 is not equal to 2, so the
                    // flag stays set for fetch 2.
                    _isFetchLocationInProgress = false;
                }
            }
        }

        /// <summary>
        /// Sends the SDK's encrypted payload to the server for decryption and validation. It
        /// returns the server's verdict, or null after an API exception has been handled.
        /// </summary>
        private async Task<GCC_GeoLocationResponse> DecryptLocationData(RequestLocationResp requestLocationResp)
        {
            try
            {
                _mobileServiceClient = _svcFactory.CreateMobileAppService();
                var validateLocationTask =  _mobileServiceClient.GCC_DecryptAndValidate(new GCC_GeoLocationRequest
                {
                    EncryptedResponseFromValneRia = requestLocationResp.Data
                });
                ChangeState(State.PosLocationUpdate);
                return await validateLocationTask;
            }
            catch (Exception ex)
            {
                HandleApiException(ex);
            }

            return null;
        }

        /// <summary>
        /// First reports the SDK error to the server; if that report fails it is only logged
        /// locally. Then it acts on the code: 600, 602, 603 and 637 offer a retry prompt during bet
        /// placement, 608 refreshes the license, 612 fails, and any other or missing code fails
        /// with a generic bet alert.
        /// </summary>
        private async Task HandleErrorCodesFromGCC(RequestLocationResp requestLocationResp, GCReasonCode reasonCode)
        {
            _mobileServiceClient = _svcFactory.CreateMobileAppService();
            try
            {
                await _mobileServiceClient.GCC_WriteSdkErrorToDbFileLogs(new GCC_SdkErrorRequest
                {
                    ErrorCode = requestLocationResp.ErrorCode.ToString(),
                    ErrorMessage = requestLocationResp.ErrorMessage
                });
            }
            catch (Exception ex)
            {
                Logger.Error(nameof(HandleErrorCodesFromGCC), ex);
            }

            // The empty property pattern matches only a non-null ErrorCode and binds its value. A
            // null code skips the switch and falls through to the generic failure.
            if (requestLocationResp.ErrorCode is { } errorCode)
            {
                switch (errorCode)
                {
                    case 600: // Unexpected Geolocation/Fingerprint error
                        await DisplayPromptAndDoFetchLocation("Error",
                            "An unexpected error has occurred. Please try again. If the problem persists, please contact our customer service department to resolve the issue.");
                        return;
                    case 602: // Network - This error code will be triggered if the SDK has no internet connection
                        await DisplayPromptAndDoFetchLocation("NETWORK_CONNECTION",
                            "Please check your Internet connection and try again. If the problem persists, please contact our customer service department to resolve the issue.");
                        return;
                    case 603: // Server
                        await DisplayPromptAndDoFetchLocation("SERVER_COMMUNICATION",
                            "There was a problem connecting to our server. Please try again. If the problem persists, please contact our customer service department to resolve the issue.");
                        return;
                    case 608: // License location mismatch (LocationKeyError)
                        // The refreshed license replaces the old one. The new fetch keeps the
                        // original reasonCode but is tagged LicenseExpired.
                        _geoComplyEssentials.licenseCode = await RetrieveGeoComplyLicenseFromOperator();

                        if (string.IsNullOrEmpty(_geoComplyEssentials.licenseCode))
                        {
                            if (_isBetPlacement)
                            {
                                await _interact.DisplayAlert("We Cannot Place Your Bet", "An unexpected error has occurred.Please contact our customer service department to resolve the issue.", "Ok");
                            }
                            SetRequestLocationTaskResult(false);
                        }
                        else
                        {
                            FetchLocation(Reason.LicenseExpired, reasonCode);
                        }
                        return;
                    case 612: // Resource - This error code is triggered if the SDK detects an insufficient amount of memory on the device
                        if (_isBetPlacement)
                        {
                            await _interact.DisplayAlert("We Cannot Place Your Bet", "Geolocation verification couldn’t be completed as your device is running out of memory. Please contact our customer service department for assistance with the issue.", "Ok");
                        }
                        SetRequestLocationTaskResult(false);
                        return;
                    case 637: // Location is outside of GPS required Region
                        await DisplayPromptAndDoFetchLocation("Precise Location", "There is a problem retrieving your data. Please enable the Precise location detection feature in the Location Services settings and try again.");
                        return;
                }
            }

            if (_isBetPlacement)
            {
                await _interact.DisplayAlert("We Cannot Place Your Bet", "An unexpected error has occurred. Please contact our customer service department to resolve the issue.", "OK");
            }
            SetRequestLocationTaskResult(false);
        }

        /// <summary>
        /// A valid response with a positive expiry schedules the recheck after that many
        /// milliseconds; for example, an expiry of 5 minutes gives 300000 ms. Convert.ToInt32
        /// throws OverflowException for an expiry of about 24.8 days or more.
        /// </summary>
        private async Task HandleDecryptResponse(GCC_GeoLocationResponse decryptDataResp)
        {
            if (decryptDataResp.IsValid && decryptDataResp.ExpireTime > TimeSpan.Zero)
            {
                WaitAndCheck(Convert.ToInt32(decryptDataResp.ExpireTime.TotalMilliseconds));
                SetRequestLocationTaskResult(true);
                // SetRequestLocationTaskResult has just set the value to true. It is overridden to
                // false if WaitAndCheck threw synchronously before reaching its delay, and the
                // flag is then reset for the next call.
                IsPlayerInValidLocation = !_isWaitAndCheckthrowsException;
                _isWaitAndCheckthrowsException = false;
            }
            else if (_isBetPlacement)
            {
                // Duplicate server messages are removed and the rest are joined with blank lines
                // between them. When the server marks the failure as retryable, the user gets a
                // Try again choice.
                var messages = decryptDataResp.ErrorMessages.Select(x => x.Message).Distinct();
                var displayMsg = string.Join("\n\n", messages);
                if (decryptDataResp.IsRetry)
                {
                    TryFetchLocationAgain(await _interact.Confirm("We Cannot Place Your Bet", displayMsg, "Try again", "Cancel"));
                }
                else
                {
                    await _interact.DisplayAlert("We Cannot Place Your Bet", displayMsg, "Ok");
                    SetRequestLocationTaskResult(false);
                }
            }
            else
            {
                // An invalid result outside bet placement fails the waiter without showing any
                // dialog.
                SetRequestLocationTaskResult(false);
            }
        }




        private async void DisplayAlertForBetPlacement(string title, string content)
        {
            if (_isBetPlacement)
            {
                await _interact.DisplayAlert(title, content, "ok");
            }
        }

        /// <summary>
        /// The user's choice is passed to TryFetchLocationAgain, which either retries or fails the
        /// waiter.
        /// </summary>
        private async Task DisplayPromptAndDoFetchLocation(string title, string content)
        {
            // Outside bet placement no prompt is shown and the waiter is completed with false.
            if (_isBetPlacement)
            {
                TryFetchLocationAgain(await _interact.Confirm(title, content, "Try again", "Cancel"));
            }
            else
            {
                SetRequestLocationTaskResult(false);
            }
        }

        /// <summary>
        /// True starts a new fetch tagged UserDrivenRetry. False releases the waiter with false.
        /// </summary>
        private void TryFetchLocationAgain(bool result)
        {
            if (result)
            {
                // The prompt is shown from inside the fetch, which still holds the flag.
                _isFetchLocationInProgress = false;
                FetchLocation(Reason.SportsGamePlay, GCReasonCode.UserDrivenRetry);
            }
            else
            {
                SetRequestLocationTaskResult(false);
            }
        }

        /// <summary>
        /// This completes the pending waiter at most once, because the source is set to null before
        /// it is completed. Repeated calls only update IsPlayerInValidLocation.
        /// </summary>
        private void SetRequestLocationTaskResult(bool resultStatus)
        {
            IsPlayerInValidLocation= resultStatus;
            // Cleared before completing: the waiter's continuation runs inside SetResult and may start the
            // next request.
            var completionSource = _requestLocationCompletionSource;
            _requestLocationCompletionSource = null;
            completionSource?.SetResult(resultStatus);
        }

        /// <summary>
        /// Async void and self-repeating: it waits out the expiry, then
        /// ReconfirmLocationExpiredFromServer either calls this method again or refetches. Any
        /// exception moves the state to PosKill, marks the location invalid and sets the flag that
        /// the callers read.
        /// </summary>
        private async void WaitAndCheck(int delayMs)
        {
            Console.WriteLine("...............Wait and check method is called................");
            _isWaitAndCheckthrowsException = false;
            Logger.Debug(Tag, nameof(WaitAndCheck));
            try
            {
                // Refuses to start a second overlapping wait. The throw is caught below and
                // handled like any other failure.
                if (_state == State.WaitAndCheck)
                {
                    Logger.Error(Tag, "WaitAndCheck called while already waiting");
                    throw new InvalidOperationException("WaitAndCheck called while already waiting");
                }

                if (_waitAndCheckCancelSource != null)
                {
                    Logger.Error(Tag,
                        $"State is {_state} but {nameof(_waitAndCheckCancelSource)} is non-null. " +
                        "This should not be possible.");
                    throw new InvalidOperationException(
                        $"State is {_state} but {nameof(_waitAndCheckCancelSource)} is non-null. " +
                        "This should not be possible.");
                }

                bool waitCanceled = false;
                // The finally block nulls the field before using disposes the source. After the
                // delay ends, cancellers therefore see null rather than a disposed source.
                using (_waitAndCheckCancelSource = new CancellationTokenSource())
                {
                    try
                    {
                        ChangeState(State.WaitAndCheck);
                        Logger.Debug(Tag, $"Delaying for {delayMs}ms...");
                        await Task.Delay(delayMs, _waitAndCheckCancelSource.Token);
                    }
                    catch (TaskCanceledException)
                    {
                        // A cancellation from InvalidateLocation or PlayerLogout marks the
                        // location invalid and ends the cycle without asking the server again.
                        IsPlayerInValidLocation = false;
                        Logger.Debug(Tag, "WaitAndCheck canceled");
                        waitCanceled = true;
                    }
                    finally
                    {
                        _waitAndCheckCancelSource = null;
                    }
                }

                // If the wait was canceled, silently stop this cycle. No need to call `RequestLocation`
                // this time through.
                if (!waitCanceled)
                {
                    // `await` can yield and give another thread a chance to change our state. If this happens,
                    // bail out because another part of the code has started an async operation which needs the
                    // current state to be PosLocationCheck when its response arrives.
                    if (_state != State.WaitAndCheck)
                    {
                        // If the state moved during the delay, this throw is caught below and
                        // sends the cycle to PosKill.
                        string errorStr = $"State changed from {State.WaitAndCheck} to {_state} while waiting " +
                                          $"for {nameof(WaitAndCheck)} delay to expire.";
                        throw new Exception(errorStr);
                    }

                    await ReconfirmLocationExpiredFromServer();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Tag, "WaitAndCheck threw an exception.");
                Logger.Error(Tag, ex);
                _isWaitAndCheckthrowsException = true;
                IsPlayerInValidLocation = false;
                ChangeState(State.PosKill);
            }
        }

        /// <summary>
        /// While the app sleeps it only marks the location invalid, and AppResume later refetches.
        /// Otherwise it asks the server whether the stored location is still valid: if so, a new
        /// wait starts; if not, a fresh fetch tagged PostIntervalForeground begins.
        /// </summary>
        private async Task ReconfirmLocationExpiredFromServer()
        {
            try
            {
                if (_isAppInSleepState)
                {
                    IsPlayerInValidLocation = false;
                    return;
                }
                _mobileServiceClient = _svcFactory.CreateMobileAppService();
                var checkLocationValidityTask = _mobileServiceClient.GCC_IsPlayerGeoLocationExpired_GetFromDb();
                ChangeState(State.PosLocationCheck);
                var geoLocationResp = await checkLocationValidityTask;

                if (geoLocationResp.IsValid && geoLocationResp.ExpireTime > TimeSpan.Zero)
                {
                    IsPlayerInValidLocation = true;
                    // At this point the state is PosLocationCheck and the cancel source is null,
                    // so the preconditions in WaitAndCheck pass and the cycle continues.
                    WaitAndCheck(Convert.ToInt32(geoLocationResp.ExpireTime.TotalMilliseconds));
                    IsPlayerInValidLocation = !_isWaitAndCheckthrowsException;
                    _isWaitAndCheckthrowsException = false;
                }
                else
                {
                    IsPlayerInValidLocation = false;
                    FetchLocation(Reason.SportsGamePlay, GCReasonCode.PostIntervalForeground);
                }
            }
            catch (Exception ex)
            {
                IsPlayerInValidLocation = false;
                HandleApiException(ex);
                Logger.Error(Tag, "CheckLocation threw an exception.");
                Logger.Error(Tag, ex);
                ChangeState(State.PosKill);
            }
        }

        /// <summary>
        /// Async void and only shows dialogs: a service fault shows the server's message and any
        /// other ApiFaultException2 reason shows a generic error. Other exception types, and any
        /// exception outside bet placement, produce nothing.
        /// </summary>
        private async void HandleApiException(Exception e)
        {
            if (e is ApiFaultException2 ex && _isBetPlacement)
            {
                switch (ex.Reason)
                {
                    case ApiFaultReason.ServiceFault:
                        await _interact.DisplayAlert("Service Fault", e.Message, "Ok");
                        break;

                    default:
                        await _interact.DisplayAlert("Error",
                            "An unexpected error has occurred. Please contact our customer service department to resolve the issue.", "Ok");
                        break;
                }
            }
        }

        /// <summary>
        /// Cleans up according to the current step. A running SDK request is canceled and a pending
        /// wait is canceled, then every path drops the essentials, fails the waiter, uninitializes
        /// the platform and returns to Stopped.
        /// </summary>
        public void PlayerLogout()
        {
            Logger.Debug(Tag, "PlayerLogout");
            _isPlayerLoggedIn = false;

            if (_state == State.Stopped)
            {
                Logger.Warn(Tag, $"{nameof(PlayerLogout)} called while state=={_state}");
            }
            switch (_state)
            {
                // goto case continues into the shared cleanup after the step-specific
                // cancellation.
                case State.GcRequestLocation:
                    CancelLocationRequest(GCCancelReason.Others, "Player has logged out");
                    goto case State.Stopped;
                case State.WaitAndCheck:
                    // In the WaitAndCheck state the cancel source may already be cleared once the
                    // wait has finished.
                    _waitAndCheckCancelSource?.Cancel();
                    goto case State.Stopped;
                case State.Stopped:
                case State.PosInit:
                case State.PosLocationUpdate:
                case State.PosLocationCheck:
                case State.PosKill:
                    _geoComplyEssentials = null;
                    SetRequestLocationTaskResult(false);
                    PlatformUninit();
                    ChangeState(State.Stopped);
                    break;
                default:
                    // Every State value is handled above, so only a value outside the enum reaches
                    // this.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Overridable hook; the base implementation always returns false.
        /// </summary>
        protected virtual bool IsGeolocationRequestInProgress()
        {
            return false;
        }

        /// <summary>
        /// Raised with this as the sender and null event args, only from InvalidateLocation and
        /// AppSleep.
        /// </summary>
        public event EventHandler PlayerValidLocationChanged;

        /// <summary>
        /// Assigning the current state again is a no-op, so only real transitions are logged.
        /// </summary>
        private void ChangeState(State newState)
        {
            if (newState != _state)
            {
                var oldState = _state;
                _state = newState;
                Logger.Debug(Tag, $"State changed to {newState} (was {oldState}).");
            }
        }
    }
}
