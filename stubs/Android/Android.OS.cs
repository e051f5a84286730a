// Stand-in for the Android SDK's Android.OS namespace (Handler, Looper, MessageQueue, Bundle, SystemClock, Build, Debug)
// (no Android SDK can be had here). The main looper is the app's main-thread queue: whoever runs it (the device
// stand-in, stubs/Device) is the main thread; Handler posts and delays go through it, and a SynchronizationContext
// on that thread sends await continuations back to it, as Xamarin.Android does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        /// <summary>A handler on the calling thread's looper (Android throws when the thread has none).</summary>
        public Handler() : this(Looper.MyLooper() ?? throw new InvalidOperationException(
            "Can't create handler inside thread that has not called Looper.prepare()")) { }

        public Handler(Looper looper) { this.looper = looper ?? throw new ArgumentNullException(nameof(looper)); }

        protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { looper = Looper.MainLooper; }

        public Looper Looper => looper;

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            looper.Queue.Enqueue(action, SystemClock.UptimeMillis() + Math.Max(0, delayMillis), this);
            return true;
        }

        public void RemoveCallbacks(Action action) => looper.Queue.Remove(this, action);
    }

    /// <summary>The message loop of a thread. There is one main looper per process; <see cref="PrepareMainLooper"/>
    /// binds it to the thread that will run it.</summary>
    [Register("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper();
        Thread thread;
        volatile bool quit;

        Looper() { Queue = new MessageQueue(); }

        public static Looper MainLooper => main;

        public MessageQueue Queue { get; }

        public bool IsCurrentThread => thread == Thread.CurrentThread;

        public static Looper MyLooper() => main.IsCurrentThread ? main : null;

        /// <summary>Makes the calling thread the main thread: binds the main looper to it, drops what an earlier run
        /// (an earlier "process" in the same host) left in the queue (messages and idle handlers) and puts a
        /// SynchronizationContext on the thread that posts to the queue.</summary>
        public static void PrepareMainLooper()
        {
            main.thread = Thread.CurrentThread;
            main.quit = false;
            main.Queue.Clear();
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(main));
        }

        /// <summary>Runs the calling thread's queue until <see cref="Quit"/>.</summary>
        public static void Loop()
        {
            var looper = MyLooper() ?? throw new InvalidOperationException("No Looper; Looper.prepare() wasn't called on this thread.");
            while (!looper.quit)
                looper.Queue.RunOnce(TimeSpan.FromMilliseconds(100));
        }

        public void Quit()
        {
            quit = true;
            Queue.Wake();
        }
    }

    /// <summary>The messages of a looper, ordered by due time; idle handlers run when it has nothing due.</summary>
    [Register("android/os/MessageQueue", DoNotGenerateAcw = true)]
    public sealed class MessageQueue : Java.Lang.Object
    {
        public interface IIdleHandler
        {
            /// <summary>Return true to stay registered.</summary>
            bool QueueIdle();
        }

        sealed class Message
        {
            public long When;
            public long Seq;
            public Action Callback;
            public Handler Target;
        }

        readonly object gate = new object();
        readonly List<Message> messages = new List<Message>();
        readonly List<IIdleHandler> idleHandlers = new List<IIdleHandler>();
        long seq;

        internal MessageQueue() { }

        internal void Enqueue(Action callback, long when, Handler target)
        {
            lock (gate) {
                var m = new Message { When = when, Seq = seq++, Callback = callback, Target = target };
                int i = messages.Count;
                while (i > 0 && messages[i - 1].When > when)
                    i--;
                messages.Insert(i, m);
                Monitor.PulseAll(gate);
            }
        }

        internal void Remove(Handler target, Action callback)
        {
            lock (gate)
                messages.RemoveAll(m => m.Target == target && (callback == null || m.Callback == callback));
        }

        internal void Clear()
        {
            lock (gate) {
                messages.Clear();
                idleHandlers.Clear();
            }
        }

        internal void Wake()
        {
            lock (gate)
                Monitor.PulseAll(gate);
        }

        /// <summary>True when no message is due now.</summary>
        public bool IsIdle
        {
            get {
                lock (gate)
                    return messages.Count == 0 || messages[0].When > SystemClock.UptimeMillis();
            }
        }

        public void AddIdleHandler(IIdleHandler handler)
        {
            lock (gate)
                idleHandlers.Add(handler);
        }

        public void RemoveIdleHandler(IIdleHandler handler)
        {
            lock (gate)
                idleHandlers.Remove(handler);
        }

        /// <summary>One turn of the loop (the looper's thread calls it): waits up to <paramref name="maxWait"/> for a
        /// message to fall due, runs every message that is due, then, the queue being idle, the idle handlers.
        /// Returns whether a message ran. An exception thrown by a message comes out of here, as it would crash the
        /// app's main thread on Android.</summary>
        public bool RunOnce(TimeSpan maxWait)
        {
            var deadline = SystemClock.UptimeMillis() + (long)maxWait.TotalMilliseconds;
            bool ran = false;
            while (true) {
                Message next = null;
                lock (gate) {
                    long now = SystemClock.UptimeMillis();
                    if (messages.Count > 0 && messages[0].When <= now) {
                        next = messages[0];
                        messages.RemoveAt(0);
                    } else if (ran || now >= deadline) {
                        break;
                    } else {
                        long wait = deadline - now;
                        if (messages.Count > 0)
                            wait = Math.Min(wait, messages[0].When - now);
                        Monitor.Wait(gate, (int)Math.Max(1, wait));
                        continue;
                    }
                }
                ran = true;
                next.Callback();
            }
            if (ran)
                RunIdleHandlers();
            return ran;
        }

        void RunIdleHandlers()
        {
            IIdleHandler[] handlers;
            lock (gate)
                handlers = idleHandlers.ToArray();
            foreach (var h in handlers)
                if (!h.QueueIdle())
                    RemoveIdleHandler(h);
        }
    }

    /// <summary>The main thread's SynchronizationContext: posts go to the looper's queue. It counts the async void
    /// operations started on it, so that whoever runs the loop can tell when the app has nothing in flight.</summary>
    public sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Looper looper;
        readonly Handler handler;
        int outstanding;

        public LooperSynchronizationContext(Looper looper)
        {
            this.looper = looper;
            handler = new Handler(looper);
        }

        public int OutstandingOperations => Volatile.Read(ref outstanding);

        public override void Post(SendOrPostCallback d, object state) => handler.Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (looper.IsCurrentThread) {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim()) {
                Exception error = null;
                handler.Post(() => {
                    try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); }
                });
                done.Wait();
                if (error != null)
                    throw new AggregateException(error);
            }
        }

        public override void OperationStarted() => Interlocked.Increment(ref outstanding);

        public override void OperationCompleted() => Interlocked.Decrement(ref outstanding);

        public override SynchronizationContext CreateCopy() => this;
    }

    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object
    {
        public Bundle() { }
        public Bundle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public static class SystemClock
    {
        static readonly Stopwatch sinceBoot = Stopwatch.StartNew();

        /// <summary>Milliseconds since boot, not counting deep sleep (here: since the process started).</summary>
        public static long UptimeMillis() => sinceBoot.ElapsedMilliseconds;

        public static long ElapsedRealtime() => sinceBoot.ElapsedMilliseconds;

        public static long ElapsedRealtimeNanos() => (long)(sinceBoot.ElapsedTicks * (1_000_000_000.0 / Stopwatch.Frequency));
    }

    /// <summary>The build of the system. Tags are "test-keys" on a rooted (or self-built) system image, as a
    /// root check reads them; the device settings say which this device is.</summary>
    public static class Build
    {
        public static string Tags => Android.StandIn.DeviceSettings.Rooted ? "test-keys" : "release-keys";
        public static string Manufacturer => "Google";
        public static string Model => "sdk_gphone64_x86_64";
        public static string Fingerprint => "google/sdk_gphone64_x86_64/emu64x:13/TE1A.220922.031/9321187:user/" + Tags;

        public static class VERSION
        {
            public static string Release => "13";
            public static int SdkInt => 33;
        }
    }

    /// <summary>Whether a debugger is attached to the app's process (here: a managed debugger on this process).</summary>
    public static class Debug
    {
        public static bool IsDebuggerConnected => System.Diagnostics.Debugger.IsAttached;
    }
}
