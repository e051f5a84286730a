// Stand-in for the Android SDK's Java.Lang.Object (with its conversion from string), Java.Lang.String,
// Java.Lang.Enum, Java.Lang.Throwable, Java.Lang.Exception and Java.Lang.Class (no Android SDK can be had here).
// A managed peer gets a made-up handle when it is created and can be found again from that handle (GetObject);
// there is no Java object behind it.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly ConcurrentDictionary<IntPtr, WeakReference<Object>> peers = new ConcurrentDictionary<IntPtr, WeakReference<Object>>();
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        IntPtr handle;

        public Object() : this(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (handle == IntPtr.Zero)
                SetHandle(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        public JniObjectReference PeerReference => new JniObjectReference(handle, JniObjectReferenceType.Global);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            // The transfer argument is ignored here; in Xamarin.Android, SetHandle uses it to
            // decide whether the incoming local reference is released.
            if (handle != IntPtr.Zero)
                peers.TryRemove(handle, out _);
            handle = value;
            if (value != IntPtr.Zero)
                peers[value] = new WeakReference<Object>(this);
        }

        internal static Object PeekObject(IntPtr handle)
            => handle != IntPtr.Zero && peers.TryGetValue(handle, out var w) && w.TryGetTarget(out var o) ? o : null;

        /// <summary>The managed peer registered for the handle; else, for a class with the (IntPtr, JniHandleOwnership)
        /// constructor, a new wrapper; else null.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject(handle, transfer, typeof(T)) as T;

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject(handle, transfer, typeof(T)) as T;

        public static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            if (PeekObject(handle) is IJavaObject peer && (type == null || type.IsInstanceOfType(peer)))
                return peer;
            if (type == null || type.IsAbstract || type.IsInterface)
                return null;
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            return ctor?.Invoke(new object[] { handle, transfer }) as IJavaObject;
        }

        /// <summary>Java equals(): with no Java object behind the peer, reference identity.</summary>
        [Register("equals", "(Ljava/lang/Object;)Z", "GetEquals_Ljava_lang_Object_Handler")]
        public virtual bool Equals(Object obj) => ReferenceEquals(this, obj);

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (handle != IntPtr.Zero) {
                peers.TryRemove(handle, out _);
                handle = IntPtr.Zero;
            }
        }
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object
    {
        readonly string value;

        public String(string value) { this.value = value ?? throw new ArgumentNullException(nameof(value)); }

        public override string ToString() => value;
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        public Class(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));

        IntPtr handle;

        public Throwable() { handle = JNIEnv.NewHandle(); }
        public Throwable(string message) : base(message) { handle = JNIEnv.NewHandle(); }
        /// <summary>
        /// Unlike Xamarin.Android, a Throwable is never entered in the peer table, so GetObject on
        /// its handle builds a new wrapper instead of returning this instance.
        /// </summary>
        public Throwable(IntPtr javaReference, JniHandleOwnership transfer) { handle = javaReference; }

        public IntPtr Handle => handle;
        public JniObjectReference PeerReference => new JniObjectReference(handle, JniObjectReferenceType.Global);
        public virtual JniPeerMembers JniPeerMembers => _members;

        public void Dispose() { handle = IntPtr.Zero; }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
