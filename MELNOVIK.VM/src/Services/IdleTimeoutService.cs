/*
 * Detects user inactivity after login and announces it with an IdleTimeout message. The
 * constructor subscribes to app and session messages. Login starts a 15-minute timer and logout
 * stops it. On suspend, the timeout and last activity time are saved into the application
 * properties and the timer is stopped. On resume, they are read back, and the timer either
 * restarts for the time left or the service reports that the timeout passed while the app was
 * away. UserActivityDetected moves the last activity time forward, and the timer loop reads it
 * after each wait.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using MELNOVIK.Model.Account;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.Services
{
    public class IdleTimeoutService
    {
        private const String TAG = "IdleTimeoutService";

        private readonly ILogger _logger;

        /// <summary>
        /// You use CancellationTokenSource to Cancel an operation.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;

        /// <summary>
        /// Gets or sets the timeout of the running timer. Null means that no
        /// timer is currently running.
        /// </summary>
        private TimeSpan? _timeout;

        /// <summary>
        /// <seealso cref="_timeout"/>
        /// </summary>
        private DateTime _lastActivity;

        public IdleTimeoutService(ILogger logger)
        {

            _logger = logger;

            // suspended
            Messaging.Subscribe(
                subscriber: this,
                messageType: MessageType.AppSuspended,
                callback: OnAppSuspended);

            // resumed
            Messaging.Subscribe(
                subscriber: this,
                messageType: MessageType.AppResumed,
                callback: OnAppResumed);

            // login
            Messaging.Subscribe<LoginResp>(
                subscriber: this,
                messageType: MessageType.LoggedIn,
                callback: OnLoggedIn);

            // logout
            Messaging.Subscribe(
                subscriber: this,
                messageType: MessageType.LoggedOut,
                callback: OnLoggedOut);
        }

        /// <summary>
        /// Leaves the pending delay alone; the loop picks up the new time when that delay ends and
        /// then waits again for the remainder.
        /// </summary>
        public void UserActivityDetected()
        {
            _logger.Debug(TAG, "Activity detected");
            _lastActivity = DateTime.Now;
        }

        /// <summary>
        /// Returns to its caller at the first await. If a timer is already running the call does
        /// nothing, and the stored timeout and last activity are not replaced.
        /// </summary>
        private async void Run(TimeSpan timeout, DateTime lastActivity)
        {
            _logger.Debug(TAG, $"StartIdleTimer({timeout})");

            // Return immediately if a cancelable task is already running.
            if (_cancelTokenSource != null)
                return;

            // Store these to be able to persist, e.g., to support suspend/resume.
            _timeout = timeout;
            _lastActivity = lastActivity;

            var canceled = false;

            do
            {
                using (_cancelTokenSource = new CancellationTokenSource())
                {
                    try
                    {
                        // Example: with a 15 min timeout and activity 5 min after the timer
                        // started, the first 15 min delay ends with the last activity 10 min ago.
                        // No idle is detected, and the next delay is 5 min.
                        var delay =
                            timeout - (DateTime.Now - _lastActivity);

                        _logger.Debug(TAG, $"Delaying for {delay}");
                        await Task.Delay(delay, _cancelTokenSource.Token);
                        _logger.Debug(TAG, $"Last activity was {DateTime.Now.Subtract(_lastActivity)} ago.");

                        if (_lastActivity < DateTime.Now.Subtract(timeout))
                        {
                            _logger.Debug(TAG, "Idle detected.");
                            Messaging.Send(sender: this, messageType: MessageType.IdleTimeout);
                            // Detecting idle ends the loop, so IdleTimeout is sent once per run.
                            canceled = true;
                        }
                    }
                    catch (TaskCanceledException)
                    {
                        canceled = true;
                    }
                }
            }
            while (!canceled);

            // Cleared so a later Run, such as on the next login or resume, passes the guard.
            _cancelTokenSource = null;
        }

        /// <summary>
        /// Deletes each persisted key that is present, then saves the properties; callers do not
        /// await it.
        /// </summary>
        private async void removeStoredState()
        {
            var props = Xamarin.Forms.Application.Current.Properties;
            if (props.ContainsKey("IdleTimeoutService.timeout"))
            {
                props.Remove("IdleTimeoutService.timeout");
            }
            if (props.ContainsKey("IdleTimeoutService.lastActivity"))
            {
                props.Remove("IdleTimeoutService.lastActivity");
            }
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();
        }

        private void StopIdleTimer()
        {
            // Cleared before cancelling, so OnAppSuspended treats the timer as stopped from here
            // on.
            _timeout = null;
            _cancelTokenSource?.Cancel();
        }

        #region Message Handling
        /// <summary>
        /// Only a running timer, marked by a non-null _timeout, is persisted. Otherwise any older
        /// saved state is removed, so the next resume does not restore it.
        /// </summary>
        private async void OnAppSuspended(Object sender)
        {
            _logger.Debug(TAG, "OnAppSuspended");

            if (this._timeout != null)
            {
                _logger.Debug(TAG,
                    $"Timer is started. Persisting state: timeout={this._timeout}, lastActivity={this._lastActivity}");
                var props = Xamarin.Forms.Application.Current.Properties;
                props["IdleTimeoutService.timeout"] = this._timeout;
                props["IdleTimeoutService.lastActivity"] = this._lastActivity;
                await Xamarin.Forms.Application.Current.SavePropertiesAsync();

                // Stopped only after the state is saved, so the loop does not fire while
                // suspended; resume restarts it from the saved values.
                this.StopIdleTimer();
            }
            else
            {
                _logger.Debug(TAG, "Timer is not started.");
                this.removeStoredState();
            }
        }

        private void OnAppResumed(Object obj)
        {
            _logger.Debug(TAG, "OnAppResumed");
            var props = Xamarin.Forms.Application.Current.Properties;
            if (props.ContainsKey("IdleTimeoutService.timeout") && props.ContainsKey("IdleTimeoutService.lastActivity"))
            {
                // Both values are read before removeStoredState deletes the keys.
                var timeout = (TimeSpan)props["IdleTimeoutService.timeout"];
                var lastActivity = (DateTime)props["IdleTimeoutService.lastActivity"];

                this.removeStoredState();

                _logger.Debug(TAG,
                    $"Persisted state found: timeout={timeout}, lastActivity={lastActivity}");

                // Restarting with the saved last activity counts the suspended time. For example,
                // a 15 min timeout and a last activity 10 min ago give a first delay of 5 min.
                if (DateTime.Now - lastActivity < timeout)
                {
                    _logger.Debug(TAG,
                        $"The timeout did not elapse while suspended. Restarting the timer.");
                    this.Run(timeout: timeout, lastActivity: lastActivity);
                    _logger.Debug(TAG, $"Sending {MessageType.AppResumedWithoutIdleTimeout}");
                    Messaging.Send(
                        sender: this,
                        messageType: MessageType.AppResumedWithoutIdleTimeout);
                    return;
                }
                else
                {
                    _logger.Debug(TAG,
                        "The timeout elapsed while suspended. Sending IdleTimeout.");
                    // Listeners receive IdleTimeout first, then AppResumedIdleTimeout.
                    Messaging.Send(this, MessageType.IdleTimeout);
                    _logger.Debug(TAG, $"Sending {MessageType.AppResumedIdleTimeout}");
                    Messaging.Send(
                            sender: this,
                            messageType: MessageType.AppResumedIdleTimeout);
                    return;
                }
            }
            else
            {
                _logger.Debug(TAG, "No persisted state found. Timer was not running when the app was suspended.");
                _logger.Debug(TAG, $"Sending {MessageType.AppResumedIdleStopped}");
                Messaging.Send(
                        sender: this,
                        messageType: MessageType.AppResumedIdleStopped);
            }
        }

        private void OnLoggedIn(Object sender, LoginResp args)
        {
            _logger.Debug(TAG, "OnLoggedIn: Starting the timer.");
            // Each login uses a fixed 15-minute timeout measured from the moment of login.
            var timeout = TimeSpan.FromMinutes(15);
            this.Run(timeout: timeout, lastActivity: DateTime.Now);
        }

        private void OnLoggedOut(Object sender)
        {
            _logger.Debug(TAG, "OnLoggedOut: Stopping the timer.");
            this.StopIdleTimer();
        }
        #endregion
    }
}
