// The phone's side of Android for one app: the main thread and its looper, the activity's lifecycle, the screen and
// the user's input. Run makes the calling thread the main thread, creates the activity through the framework's
// Instrumentation and launches it (OnCreate, OnStart, OnResume), then runs the main looper: messages, timers and the
// app's await continuations. Each input line is a command delivered on the main thread like a touch (a tap, typed
// text, a pick or the back key first goes to the activity's OnUserInteraction, as on Android); after it the phone
// lets the app settle (nothing due on the looper, no async work the command started still running unless a dialog
// or a web page it brought up waits for the user, no property write pending; or the settle time is up) and prints
// the screen. The end of the input is "quit". An exception on the main thread ends the run as it would crash the app.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Xamarin.Forms.Platform.Android;
using AContext = Android.Content.Context;

namespace DeviceStandIn
{
    public sealed partial class Phone
    {
        readonly TextWriter output;
        Handler main;
        LooperSynchronizationContext sync;
        Instrumentation framework;
        Activity activity;
        Screen shown;
        int intentsShown;
        int baseline;

        public Phone(TextWriter output) { this.output = output; }

        /// <summary>How long the phone waits for the app to settle after a command before showing the screen.</summary>
        public TimeSpan SettleTimeout { get; set; } = TimeSpan.FromSeconds(10);

        /// <summary>Runs the app whose launcher activity is <paramref name="activityType"/> with the commands read
        /// from <paramref name="input"/>; returns the exit code (0, or 1 when the app crashed).</summary>
        public int Run(Type activityType, TextReader input)
        {
            var previousContext = SynchronizationContext.Current;
            Looper.PrepareMainLooper();
            sync = (LooperSynchronizationContext)SynchronizationContext.Current;
            main = new Handler(Looper.MainLooper);
            intentsShown = AContext.StartedActivities.Count;
            foreach (var leftover in Dialog.Showing)
                leftover.Dismiss();
            try {
                framework = new Instrumentation();
                activity = framework.NewActivity(activityType);
                OnMain(() => {
                    framework.CallActivityOnCreate(activity, null);
                    framework.CallActivityOnStart(activity);
                    framework.CallActivityOnResume(activity);
                });
                Show();

                var lines = new ConcurrentQueue<string>();
                bool ended = false;
                var reader = new Thread(() => {
                    try {
                        string line;
                        while ((line = input.ReadLine()) != null) {
                            lines.Enqueue(line);
                            main.Post(() => { });
                        }
                    } finally {
                        Volatile.Write(ref ended, true);
                        main.Post(() => { });
                    }
                }) { IsBackground = true, Name = "input" };
                reader.Start();

                while (true) {
                    string line;
                    while (!lines.TryDequeue(out line)) {
                        if (Volatile.Read(ref ended) && lines.IsEmpty) {
                            line = "quit";
                            break;
                        }
                        Looper.MainLooper.Queue.RunOnce(TimeSpan.FromMilliseconds(500));
                    }
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                        continue;
                    output.WriteLine("> " + line);
                    if (!Execute(line))
                        break;
                    if (activity.IsFinishing) {
                        OnMain(() => {
                            framework.CallActivityOnPause(activity);
                            framework.CallActivityOnStop(activity);
                            framework.CallActivityOnDestroy(activity);
                        });
                        output.WriteLine("(the app has closed)");
                        return 0;
                    }
                }
                OnMain(() => {
                    framework.CallActivityOnPause(activity);
                    framework.CallActivityOnStop(activity);
                });
                return 0;
            } catch (Exception e) {
                output.WriteLine("FATAL EXCEPTION: main");
                output.WriteLine(e.ToString());
                return 1;
            } finally {
                output.Flush();
                SynchronizationContext.SetSynchronizationContext(previousContext);
            }
        }

        /// <summary>Runs one command; false for quit.</summary>
        bool Execute(string line)
        {
            var parts = line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = parts[0].ToLowerInvariant();
            switch (verb) {
                case "quit":
                case "exit":
                    return false;
                case "show":
                    Show();
                    return true;
                case "back":
                    OnMain(() => {
                        activity.OnUserInteraction();
                        var dialog = Dialog.Showing.LastOrDefault();
                        if (dialog == null)
                            activity.OnBackPressed();
                        else if (dialog.Cancelable)
                            dialog.Cancel();
                    });
                    if (!activity.IsFinishing)
                        Show();
                    return true;
                case "wait":
                    if (parts.Length < 2 || !int.TryParse(parts[1], out var ms) || ms < 0) {
                        output.WriteLine("! wait MILLISECONDS");
                        return true;
                    }
                    var until = SystemClock.UptimeMillis() + ms;
                    while (SystemClock.UptimeMillis() < until)
                        Looper.MainLooper.Queue.RunOnce(TimeSpan.FromMilliseconds(Math.Max(1, until - SystemClock.UptimeMillis())));
                    Show();
                    return true;
                case "away":
                    Away(parts);
                    return true;
                case "tap":
                case "type":
                case "pick":
                    break;
                default:
                    output.WriteLine("! commands: tap N | type N TEXT | pick N ITEM | back | show | wait MS | away MINUTES | quit");
                    return true;
            }

            if (parts.Length < 2 || !int.TryParse(parts[1], out var number) || number < 1 || shown == null || number > shown.Targets.Count) {
                output.WriteLine("! no element " + (parts.Length < 2 ? "given" : parts[1]) + " on screen");
                return true;
            }
            if (verb == "pick" && parts.Length < 3) {
                output.WriteLine("! pick N ITEM");
                return true;
            }
            var target = shown.Targets[number - 1];
            var argument = parts.Length > 2 ? parts[2] : "";
            Action action;
            if (verb == "tap")
                action = target.Tap;
            else if (verb == "type")
                action = target.Type == null ? null : (Action)(() => target.Type(argument));
            else
                action = target.Pick == null ? null : (Action)(() => target.Pick(argument));
            if (action == null) {
                output.WriteLine("! cannot " + verb + " [" + number + "] " + target.Label);
                return true;
            }
            if (!target.IsEnabled()) {
                output.WriteLine("! [" + number + "] " + target.Label + " is disabled");
                return true;
            }
            OnMain(() => {
                try {
                    activity.OnUserInteraction();
                    action();
                } catch (ArgumentException e) when (verb == "pick") {
                    output.WriteLine("! " + e.Message);
                } catch (FormatException e) when (verb == "pick") {
                    output.WriteLine("! " + e.Message);
                }
            });
            if (!activity.IsFinishing)
                Show();
            return true;
        }

        /// <summary>"away MINUTES": the home key, then back to the app from the launcher MINUTES later (pause and stop,
        /// then restart, start and resume). The time away is not waited: each date-time the app keeps in its
        /// Application.Properties is moved back by it, as it would stand by then.</summary>
        void Away(string[] parts)
        {
            if (parts.Length < 2 || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var minutes) || minutes < 0) {
                output.WriteLine("! away MINUTES");
                return;
            }
            OnMain(() => {
                framework.CallActivityOnPause(activity);
                framework.CallActivityOnStop(activity);
            });
            var properties = Xamarin.Forms.Application.Current.Properties;
            foreach (var key in properties.Keys.ToList())
                if (properties[key] is DateTime time)
                    properties[key] = time.AddMinutes(-minutes);
            OnMain(() => {
                framework.CallActivityOnRestart(activity);
                framework.CallActivityOnStart(activity);
                framework.CallActivityOnResume(activity);
            });
            Show();
        }

        /// <summary>Delivers the action on the main thread and lets the app settle.</summary>
        void OnMain(Action action)
        {
            baseline = sync.OutstandingOperations;
            webPagesBefore = Android.Webkit.WebView.PagesShown;
            main.Post(action);
            Settle();
        }

        void Settle()
        {
            var queue = Looper.MainLooper.Queue;
            long deadline = SystemClock.UptimeMillis() + (long)SettleTimeout.TotalMilliseconds;
            long quietSince = SystemClock.UptimeMillis();
            const long quiet = 100;
            while (SystemClock.UptimeMillis() < deadline) {
                queue.RunOnce(TimeSpan.FromMilliseconds(10));
                long now = SystemClock.UptimeMillis();
                bool working = !queue.IsIdle
                    || Deserializer.PendingWrites > 0
                    || (sync.OutstandingOperations > baseline && Dialog.Showing.Count == 0 && !WebPageWaits());
                if (working)
                    quietSince = now;
                else if (now - quietSince >= quiet)
                    return;
            }
        }

        void Show()
        {
            var intents = AContext.StartedActivities;
            for (; intentsShown < intents.Count; intentsShown++)
                output.WriteLine("(opened " + intents[intentsShown] + ")");
            if (activity is FormsAppCompatActivity forms)
                shown = Screen.Read(forms.Platform);
            else
                shown = Screen.Read(null);
            output.Write(shown.Text);
            output.Flush();
        }
    }
}
