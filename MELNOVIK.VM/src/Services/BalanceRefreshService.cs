/*
 * Runs a repeating timer that raises RefreshNeeded once the given interval has passed since the
 * last refresh. Start loops on a cancellable delay sized to the time left. RefreshPerformed pushes
 * that deadline back when a refresh happens elsewhere. Stop cancels the pending delay so the loop
 * exits and Start can run again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;

namespace MELNOVIK.Services
{
    public class BalanceRefreshService
    {
        private const String TAG = "BalanceRefreshService";

        private readonly ILogger _logger;

        internal event EventHandler RefreshNeeded;

        /// <summary>
        /// You use CancellationTokenSource to Cancel an operation.
        /// </summary>
        private CancellationTokenSource cancelTokenSource;

        /// <summary>
        /// Time of the latest refresh, whether raised by the loop or reported through
        /// RefreshPerformed; each wait is measured from it.
        /// </summary>
        private DateTime lastRefresh;

        public BalanceRefreshService()
        {
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
        }

        internal void RefreshPerformed()
        {
            _logger.Debug(TAG, "Refresh performed.");
            this.lastRefresh = DateTime.Now;
        }

        internal void Stop()
        {
            _logger.Debug(TAG, "Stop()");
            this.cancelTokenSource?.Cancel();
        }

        internal async void Start(TimeSpan interval)
        {
            _logger.Debug(TAG, $"Start({interval})");

            // Return immediately if a cancelable task is already running.
            if (this.cancelTokenSource != null)
                return;

            this.lastRefresh = DateTime.Now;
            var canceled = false;

            do
            {
                using (cancelTokenSource= new CancellationTokenSource())
                {
                    try
                    {
                        // Remaining wait: with a 60 s interval and a refresh 20 s ago, the delay
                        // is 40 s.
                        var delay =
                            interval - (DateTime.Now - this.lastRefresh);

                        _logger.Debug(TAG, $"Delaying for {delay}");
                        await Task.Delay(delay, cancelTokenSource.Token);
                        _logger.Debug(TAG, $"Last refresh was {DateTime.Now.Subtract(this.lastRefresh)} ago.");

                        // The condition accounts for the fact that the refresh interval
                        // might have been changed.
                        if (this.lastRefresh < DateTime.Now.Subtract(interval))
                        {
                            // Reached only if no refresh was reported during the wait; otherwise
                            // the loop goes round and waits out the new remainder.
                            _logger.Debug(TAG, "Time for a refresh.");
                            this.RefreshNeeded?.Invoke(this, null);
                            this.lastRefresh = DateTime.Now;

                        }
                    }
                    catch (TaskCanceledException)
                    {
                        canceled = true;
                    }
                    // Also ends the loop when Stop is called after the delay has already
                    // completed, for example during the RefreshNeeded handlers, where no exception
                    // is thrown.
                    canceled |= cancelTokenSource.IsCancellationRequested;
                }
            }
            while (!canceled);
            // Cleared so the guard in Start lets a later call begin a new loop.
            cancelTokenSource = null;

        }
    }
}
