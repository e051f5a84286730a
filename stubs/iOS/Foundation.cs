// Stand-in for Xamarin.iOS's Foundation namespace: NSObject and the registration attributes, the value classes the
// code passes around (NSString, NSUrl, NSUrlRequest, NSDictionary, NSDate, NSUuid), the main run loop with its timers
// (NSRunLoop, NSTimer, NSThread: the main thread's queue of work, which Xamarin.Forms' iOS platform runs on), the
// app's bundle (NSBundle: identifier and Info.plist values from the device settings) and the file manager's sandbox
// folders and file dates. Plain behaviour: objects are .NET objects; the sandbox is the device's data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ObjCRuntime;

namespace Foundation
{
    /// <summary>Names a managed class or member for the Objective-C runtime.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute() { }
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, bool isWrapper) { Name = name; IsWrapper = isWrapper; }
        public string Name { get; set; }
        public bool IsWrapper { get; set; }
    }

    /// <summary>Exposes a member to Objective-C under a selector.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = true)]
    public class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string selector) { Selector = selector; }
        public string Selector { get; set; }
    }

    /// <summary>Keeps a member from the linker.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    /// <summary>Marks the generated class or interface of an Objective-C protocol.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class ProtocolAttribute : Attribute
    {
        public Type WrapperType { get; set; }
        public string Name { get; set; }
    }

    /// <summary>Marks the generated model class of a protocol (a class the app subclasses to implement it).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class ModelAttribute : Attribute
    {
    }

    /// <summary>Describes one member of a protocol on its generated interface.</summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = true)]
    public sealed class ProtocolMemberAttribute : Attribute
    {
        public bool IsRequired { get; set; }
        public bool IsProperty { get; set; }
        public bool IsStatic { get; set; }
        public string Name { get; set; }
        public string Selector { get; set; }
        public Type ReturnType { get; set; }
        public Type[] ParameterType { get; set; }
        public bool[] ParameterByRef { get; set; }
    }

    /// <summary>Thrown by the generated bodies of optional protocol members when an override calls base.</summary>
    public class You_Should_Not_Call_base_In_This_Method : Exception
    {
        public You_Should_Not_Call_base_In_This_Method() { }
    }

    public sealed class NSObjectFlag
    {
        public static readonly NSObjectFlag Empty = null;
        NSObjectFlag() { }
    }

    /// <summary>The root of the Objective-C classes.</summary>
    public class NSObject : INativeObject, IDisposable
    {
        static long lastHandle;

        public NSObject() { Handle = new IntPtr(Interlocked.Increment(ref lastHandle)); }

        /// <summary>Wraps an existing native object.</summary>
        public NSObject(IntPtr handle) { Handle = handle; }

        protected NSObject(NSObjectFlag x) : this() { }

        public IntPtr Handle { get; private set; }

        protected bool IsDirectBinding { get; set; } = true;

        public virtual string Description => GetType().Name;

        /// <summary>Runs the action on the main thread, now when called there, else waiting for it.</summary>
        public void InvokeOnMainThread(Action action) => NSRunLoop.Main.Invoke(action);

        public void BeginInvokeOnMainThread(Action action) => NSRunLoop.Main.Post(action, TimeSpan.Zero);

        /// <summary>Sends the selector after the delay (seconds) on the main thread: the method of this object exported
        /// under that selector runs.</summary>
        public virtual void PerformSelector(Selector selector, NSObject withObject, double afterDelay)
        {
            var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetCustomAttributes<ExportAttribute>().Any(e => e.Selector == selector.Name));
            if (method == null)
                throw new InvalidOperationException($"unrecognized selector sent to instance: {selector.Name}");
            NSRunLoop.Main.Post(() => method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { withObject }),
                TimeSpan.FromSeconds(afterDelay));
        }

        public override string ToString() => Description;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    public class NSString : NSObject
    {
        readonly string value;

        public NSString(string value) { this.value = value ?? throw new ArgumentNullException(nameof(value)); }

        public override string Description => value;

        public static implicit operator string(NSString s) => s?.value;

        public static explicit operator NSString(string s) => s == null ? null : new NSString(s);
    }

    public class NSUrl : NSObject
    {
        readonly Uri uri;

        public NSUrl(string urlString)
        {
            if (!Uri.TryCreate(urlString, UriKind.Absolute, out uri))
                throw new ArgumentException("Not a URL: " + urlString, nameof(urlString));
        }

        public string AbsoluteString => uri.AbsoluteUri;

        public string Scheme => uri.Scheme;

        public string Host => uri.Host;

        public string Path => uri.IsFile ? uri.LocalPath : uri.AbsolutePath;

        public override string Description => AbsoluteString;
    }

    public class NSUrlRequest : NSObject
    {
        public NSUrlRequest(NSUrl url) { Url = url; }

        public NSUrl Url { get; }
    }

    public class NSDictionary : NSObject
    {
        public NSDictionary() { }
    }

    public class NSUuid : NSObject
    {
        readonly string value;

        public NSUuid(string value) { this.value = value; }

        public string AsString() => value;
    }

    /// <summary>A moment in time.</summary>
    public class NSDate : NSObject
    {
        NSDate(DateTime utc) { Utc = utc; }

        internal DateTime Utc { get; }

        public static NSDate Now => new NSDate(DateTime.UtcNow);

        public static NSDate FromTimeIntervalSinceNow(double seconds) => new NSDate(DateTime.UtcNow.AddSeconds(seconds));

        public static explicit operator DateTime(NSDate d) => DateTime.SpecifyKind(d.Utc, DateTimeKind.Utc);

        public static explicit operator NSDate(DateTime d) => new NSDate(d.ToUniversalTime());

        public override string Description => Utc.ToString("yyyy-MM-dd HH:mm:ss +0000", CultureInfo.InvariantCulture);
    }

    public static class NSThread
    {
        public static bool IsMain => NSRunLoop.Main.IsCurrentThread;
    }

    /// <summary>The run loop of the main thread: work posted to the main thread and timers, run in due-time order.
    /// Xamarin.Forms' iOS platform posts to it (BeginInvokeOnMainThread, timers, animation frames).</summary>
    public class NSRunLoop : NSObject
    {
        sealed class Item
        {
            public DateTime Due;
            public long Seq;
            public Action Action;
        }

        static readonly NSRunLoop main = new NSRunLoop();
        readonly object gate = new object();
        readonly List<Item> items = new List<Item>();
        Thread thread;
        long seq;
        volatile bool stopped;

        NSRunLoop() { }

        public static NSRunLoop Main => main;

        /// <summary>The main run loop when called on the main thread.</summary>
        public static NSRunLoop Current => main.IsCurrentThread ? main : null;

        internal bool IsCurrentThread => thread == Thread.CurrentThread;

        /// <summary>Runs when the loop has nothing due and is about to wait (kCFRunLoopBeforeWaiting observers).</summary>
        internal event Action BeforeWaiting;

        internal void BindToCurrentThread()
        {
            lock (gate) {
                thread = Thread.CurrentThread;
                stopped = false;
                items.Clear();
                BeforeWaiting = null;
            }
        }

        internal void Post(Action action, TimeSpan delay)
        {
            lock (gate) {
                var item = new Item { Due = DateTime.UtcNow + (delay < TimeSpan.Zero ? TimeSpan.Zero : delay), Seq = seq++, Action = action };
                int i = items.Count;
                while (i > 0 && items[i - 1].Due > item.Due)
                    i--;
                items.Insert(i, item);
                Monitor.PulseAll(gate);
            }
        }

        internal void Remove(Action action)
        {
            lock (gate)
                items.RemoveAll(i => i.Action == action);
        }

        internal void Invoke(Action action)
        {
            if (IsCurrentThread) {
                action();
                return;
            }
            using (var done = new ManualResetEventSlim()) {
                Exception error = null;
                Post(() => {
                    try { action(); } catch (Exception e) { error = e; } finally { done.Set(); }
                }, TimeSpan.Zero);
                done.Wait();
                if (error != null)
                    throw new AggregateException(error);
            }
        }

        /// <summary>Whether work is due now.</summary>
        public bool HasDueWork
        {
            get {
                lock (gate)
                    return items.Count > 0 && items[0].Due <= DateTime.UtcNow;
            }
        }

        /// <summary>Runs the loop until the date: due work and timers as they come due.</summary>
        public void RunUntil(NSDate date)
        {
            if (!IsCurrentThread)
                throw new InvalidOperationException("The main run loop runs on the main thread.");
            var until = (DateTime)date;
            while (!stopped) {
                Item next = null;
                bool idle = false;
                lock (gate) {
                    var now = DateTime.UtcNow;
                    if (items.Count > 0 && items[0].Due <= now) {
                        next = items[0];
                        items.RemoveAt(0);
                    } else if (now >= until) {
                        return;
                    } else {
                        idle = true;
                    }
                }
                if (next != null) {
                    next.Action();
                    continue;
                }
                if (idle) {
                    BeforeWaiting?.Invoke();
                    lock (gate) {
                        if (items.Count > 0 && items[0].Due <= DateTime.UtcNow)
                            continue;
                        var wake = items.Count > 0 && items[0].Due < until ? items[0].Due : until;
                        var wait = wake - DateTime.UtcNow;
                        if (wait > TimeSpan.Zero)
                            Monitor.Wait(gate, wait > TimeSpan.FromMilliseconds(250) ? TimeSpan.FromMilliseconds(250) : wait);
                    }
                }
            }
        }

        /// <summary>Runs the loop until it is stopped (the app terminates).</summary>
        public void Run()
        {
            while (!stopped)
                RunUntil(NSDate.FromTimeIntervalSinceNow(1));
        }

        internal void Stop()
        {
            stopped = true;
            lock (gate)
                Monitor.PulseAll(gate);
        }
    }

    /// <summary>The synchronization context of the main thread: await continuations go to the main run loop.</summary>
    public sealed class NSRunLoopSynchronizationContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => NSRunLoop.Main.Post(() => d(state), TimeSpan.Zero);

        public override void Send(SendOrPostCallback d, object state) => NSRunLoop.Main.Invoke(() => d(state));

        public override SynchronizationContext CreateCopy() => this;
    }

    /// <summary>A timer on the main run loop.</summary>
    public class NSTimer : NSObject
    {
        readonly TimeSpan interval;
        readonly bool repeats;
        readonly Action<NSTimer> action;
        bool valid = true;

        NSTimer(TimeSpan interval, bool repeats, Action<NSTimer> action)
        {
            this.interval = interval;
            this.repeats = repeats;
            this.action = action;
            NSRunLoop.Main.Post(Fire, interval);
        }

        public static NSTimer CreateScheduledTimer(TimeSpan when, Action<NSTimer> action) => new NSTimer(when, false, action);

        public static NSTimer CreateRepeatingScheduledTimer(TimeSpan when, Action<NSTimer> action) => new NSTimer(when, true, action);

        public bool IsValid => valid;

        void Fire()
        {
            if (!valid)
                return;
            if (!repeats)
                valid = false;
            action(this);
            if (valid && repeats)
                NSRunLoop.Main.Post(Fire, interval);
        }

        public void Invalidate()
        {
            valid = false;
            NSRunLoop.Main.Remove(Fire);
        }
    }

    /// <summary>The app's bundle: its identifier and Info.plist (from the device settings).</summary>
    public class NSBundle : NSObject
    {
        NSBundle() { }

        public static NSBundle MainBundle { get; } = new NSBundle();

        public string BundleIdentifier => iOS.StandIn.DeviceSettings.BundleIdentifier;

        /// <summary>The folder of the app's files.</summary>
        public string BundlePath => AppContext.BaseDirectory;

        public NSObject ObjectForInfoDictionary(string key)
        {
            switch (key) {
                case "CFBundleIdentifier": return new NSString(BundleIdentifier);
                case "CFBundleShortVersionString":
                case "CFBundleVersion": return new NSString(iOS.StandIn.DeviceSettings.BundleShortVersion);
                default: return null;
            }
        }
    }

    public enum NSSearchPathDirectory : ulong
    {
        DocumentDirectory = 9,
        LibraryDirectory = 5,
    }

    [Flags]
    public enum NSSearchPathDomain : ulong
    {
        User = 1,
    }

    public class NSFileAttributes
    {
        public NSDate CreationDate { get; set; }
        public NSDate ModificationDate { get; set; }
    }

    /// <summary>The app's sandbox folders (Documents, Library) in the device's data folder, and file dates.</summary>
    public class NSFileManager : NSObject
    {
        NSFileManager() { }

        public static NSFileManager DefaultManager { get; } = new NSFileManager();

        public NSUrl[] GetUrls(NSSearchPathDirectory directory, NSSearchPathDomain domains)
        {
            var name = directory == NSSearchPathDirectory.DocumentDirectory ? "Documents" : "Library";
            var path = System.IO.Path.Combine(iOS.StandIn.DeviceSettings.DataDirectory, name);
            Directory.CreateDirectory(path);
            return new[] { new NSUrl(new Uri(path + System.IO.Path.DirectorySeparatorChar).AbsoluteUri) };
        }

        public bool FileExists(string path) => File.Exists(path) || Directory.Exists(path);

        public NSFileAttributes GetAttributes(string path)
        {
            if (!FileExists(path))
                return null;
            return new NSFileAttributes {
                CreationDate = (NSDate)File.GetCreationTimeUtc(path),
                ModificationDate = (NSDate)File.GetLastWriteTimeUtc(path),
            };
        }
    }
}
