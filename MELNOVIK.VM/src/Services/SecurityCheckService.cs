using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Platform;

namespace MELNOVIK.Services
{
   /// <summary>
   /// Runs device security checks on a repeating delay and posts a breach message; suspend cancels
   /// the loop and resume starts it again with a ten-minute interval.
   /// </summary>
   public class SecurityCheckService
   {
      private readonly ISecurityChecker _securityChecker;
      private readonly IApiServiceFactory _svcFactory;
      private CancellationTokenSource _cancelTokenSource;

      public SecurityCheckService()
      {
         _securityChecker = SimpleIoc.Default.GetInstance<ISecurityChecker>();
         _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();

         Messaging.Subscribe(this, MessageType.AppSuspended, OnAppSuspended);
         Messaging.Subscribe(this, MessageType.AppResumed, OnAppResumed);
      }

      public async void Start(TimeSpan interval)
      {
         // Already started?
         if (_cancelTokenSource != null && !_cancelTokenSource.IsCancellationRequested)
            return;

         var canceled = false;
         CancellationTokenSource current = null;
         do
         {
            // A fresh token source each pass lets Stop cancel whichever delay is pending; the
            // field being non-null and not cancelled is also what blocks a second Start.
            using (current = _cancelTokenSource = new CancellationTokenSource())
            {
               try
               {
                  // Cancelling during the delay throws here, so no check runs on the pass that was
                  // cancelled.
                  await Task.Delay(interval, current.Token);

                  Dictionary<string, string> deviceInfo = null;

                  var breach = _securityChecker.PerformSecurityChecks(deviceInfo);
                  // A null result or a breach of type None sends no message.
                  if (breach != null && breach.Type != BreachType.None)
                     Messaging.Send(this, MessageType.DeviceSecurityBreach, breach);
               }
               catch (TaskCanceledException)
               {
                  canceled = true;
               }
               canceled |= current.IsCancellationRequested;
            }
         } while (!canceled);

         // Cleared only after the loop ends, and only if a later Start has not replaced it.
         if (_cancelTokenSource == current)
            _cancelTokenSource = null;
      }

      private void Stop()
      {
         _cancelTokenSource?.Cancel();
      }

      private void OnAppSuspended(object sender)
      {
         Stop();
      }

      private void OnAppResumed(object sender)
      {
         Start(TimeSpan.FromMinutes(10));
      }
   }
}
