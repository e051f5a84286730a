/*
 * Checks three start-up and login rules. Fault texts come from the fault's reason and its
 * Properties, and a fault gives the same text as the exception that carries it. The idle tests
 * subscribe to IdleTimeout and then start the service's non-public Run through reflection. They
 * race that message against a delay and remove their subscription afterwards, because Messaging is
 * shared by all tests. The challenge test compares the app's answer with SHA-256 applied twice.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Extensions;
using MELNOVIK.Model;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using Xunit;

namespace MELNOVIK.Tests
{
    /// <summary>
    /// Rules of start-up and login that jobs rest on: the text a service fault shows the player,
    /// the idle-timeout decision, and the app-authentication answer to the server challenge.
    /// </summary>
    public class StartupAndLoginRulesTests
    {
        public StartupAndLoginRulesTests()
        {
            // FaultExceptionExtension resolves StringService once, when it is first used.
            if (!SimpleIoc.Default.IsRegistered<StringService>())
                SimpleIoc.Default.Register<StringService>();
        }

        // ** Fault-to-message mapping ************************************* //

        [Fact]
        public void LineChangedNamesOldAndNewLine()
        {
            var fault = new ApiFault2
            {
                Reason = ApiFaultReason.LineChanged,
                Properties = new Dictionary<string, object> { ["OldLine"] = "-110", ["NewLine"] = "+105" }
            };

            // The text names OldLine and NewLine as they are given, with no reformatting of the
            // line values.
            Assert.Equal("Line has changed from -110 to +105.", fault.ErrorMessage());
        }

        [Fact]
        public void FaultExceptionMapsLikeTheFaultItCarries()
        {
            var props = new Dictionary<string, object> { ["OldLine"] = "o2.5", ["NewLine"] = "o3" };
            var e = new ApiFaultException2("server text", ApiFaultReason.LineChanged, props);

            Assert.Equal("Line has changed from o2.5 to o3.", e.ErrorMessage());
        }

        [Fact]
        public void WrongPasswordAndMinimumBetHaveTheirTexts()
        {
            Assert.Equal("Invalid account number or password",
                new ApiFaultException2("x", ApiFaultReason.SessionInvalidPassword).ErrorMessage());
            // MinBetRequired inserts MinBetAmountString as it is, so the amount is shown in the
            // form the fault carries.
            Assert.Equal("Minimum bet is $5.00",
                new ApiFault2
                {
                    Reason = ApiFaultReason.MinBetRequired,
                    Properties = new Dictionary<string, object> { ["MinBetAmountString"] = "$5.00" }
                }.ErrorMessage());
        }

        [Fact]
        public void UnmappedReasonShowsItsName()
        {
            // A reason with no text of its own falls back to its enum name.
            Assert.Equal("PasswordExpired", new ApiFaultException2("x", ApiFaultReason.PasswordExpired).ErrorMessage());
        }

        // ** Idle timeout ************************************************** //

        private sealed class NullLogger : ILogger
        {
            /// <summary>
            /// Every log call is discarded; the service only needs an ILogger in order to be built.
            /// </summary>
            public void Error(string source, string message) { }
            public void Error(string source, Exception e) { }
            public void Warn(string source, string message) { }
            public void Info(string source, string message) { }
            public void Debug(string source, string message) { }
        }

        /// <summary>
        /// Starts the service's idle timer as login does, with a short timeout, and completes when
        /// IdleTimeout is sent.
        /// </summary>
        private static Task<bool> StartTimer(IdleTimeoutService service, object listener, TimeSpan timeout)
        {
            var idle = new TaskCompletionSource<bool>();
            // Subscribing before Run starts means a timeout that fires at once is still caught.
            Messaging.Subscribe(listener, MessageType.IdleTimeout, _ => idle.TrySetResult(true));
            // Run is not public; it takes the timeout and the time from which idle is counted.
            typeof(IdleTimeoutService)
                .GetMethod("Run", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(service, new object[] { timeout, DateTime.Now });
            return idle.Task;
        }

        [Fact]
        public async Task NoActivityWithinTheTimeoutSendsIdleTimeout()
        {
            var service = new IdleTimeoutService(new NullLogger());
            var listener = new object();
            var idle = StartTimer(service, listener, TimeSpan.FromMilliseconds(200));

            // The five-second delay bounds the wait if IdleTimeout never comes.
            var first = await Task.WhenAny(idle, Task.Delay(TimeSpan.FromSeconds(5)));

            Assert.Same(idle, first);
            Messaging.Unsubscribe(listener, MessageType.IdleTimeout);
            // Keeps the service reachable until the assertions are done, so it cannot be collected
            // while the test still waits on it.
            GC.KeepAlive(service);
        }

        [Fact]
        public async Task ActivityPostponesTheTimeout()
        {
            var service = new IdleTimeoutService(new NullLogger());
            var listener = new object();
            var started = DateTime.Now;
            var idle = StartTimer(service, listener, TimeSpan.FromMilliseconds(600));

            // Activity at about 400 ms into a 600 ms timeout moves the deadline to about 1000 ms
            // from the start.
            await Task.Delay(400);
            service.UserActivityDetected();
            var activityAt = DateTime.Now;

            var first = await Task.WhenAny(idle, Task.Delay(TimeSpan.FromSeconds(5)));

            Assert.Same(idle, first);
            // Idle is counted from the last activity, not from the start.
            Assert.True(DateTime.Now - activityAt >= TimeSpan.FromMilliseconds(550),
                $"IdleTimeout came {(DateTime.Now - activityAt).TotalMilliseconds} ms after the activity");
            // The bounds of 550 and 900 ms leave 50 and 100 ms of slack against the expected 600
            // and 1000 ms.
            Assert.True(DateTime.Now - started >= TimeSpan.FromMilliseconds(900));
            Messaging.Unsubscribe(listener, MessageType.IdleTimeout);
            GC.KeepAlive(service);
        }

        [Fact]
        public async Task LogoutStopsTheTimer()
        {
            var service = new IdleTimeoutService(new NullLogger());
            var listener = new object();
            var idle = StartTimer(service, listener, TimeSpan.FromMilliseconds(300));

            // A LoggedOut message stops the timer, so nothing arrives within three times the 300
            // ms timeout.
            Messaging.Send(this, MessageType.LoggedOut);
            var first = await Task.WhenAny(idle, Task.Delay(TimeSpan.FromMilliseconds(900)));

            Assert.NotSame(idle, first);
            Messaging.Unsubscribe(listener, MessageType.IdleTimeout);
            GC.KeepAlive(service);
        }

        // ** App authentication ******************************************** //

        [Fact]
        public void ChallengeIsAnsweredWithTheDoubleHash()
        {
            var challenge = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            var expected = SHA256.HashData(SHA256.HashData(challenge));

            // The answer is SHA-256 of the SHA-256 of the challenge bytes.
            Assert.Equal(expected, VmInitializing.ChallengeResponse(challenge));
        }
    }
}
