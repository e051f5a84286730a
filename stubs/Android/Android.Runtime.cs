// Stand-in for the Xamarin.Android binding runtime's Android.Runtime namespace (RegisterAttribute, JNIEnv,
// JValue, XAPeerMembers, TypeManager, ResourceIdManager, JavaList/JavaDictionary/JavaSet/JavaCollection/JavaArray;
// no Android SDK or JVM can be had here). Java strings and arrays are kept in an in-memory handle table so that what is
// handed to "Java" can be read back; every other Java call does nothing.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
        | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Enum | AttributeTargets.Struct, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface) : base(jniPeerTypeName, managedPeerType, isInterface) { }
    }

    /// <summary>A JNI call argument (the older form of JniArgumentValue); unmanaged so that it can be stackalloc'ed.</summary>
    public struct JValue
    {
        long value;

        public JValue(bool value) { this.value = value ? 1 : 0; }
        public JValue(int value) { this.value = value; }
        public JValue(long value) { this.value = value; }
        public JValue(float value) { this.value = BitConverter.SingleToInt32Bits(value); }
        public JValue(double value) { this.value = BitConverter.DoubleToInt64Bits(value); }
        public JValue(IntPtr value) { this.value = (long)value; }
        public JValue(IJavaObject value) { this.value = value == null ? 0 : (long)value.Handle; }
    }

    public static class JNIEnv
    {
        static long lastHandle = 0x1000;
        static readonly ConcurrentDictionary<IntPtr, object> values = new ConcurrentDictionary<IntPtr, object>();

        /// <summary>A fresh made-up JNI handle (never zero).</summary>
        public static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref lastHandle));

        static IntPtr Store(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            var h = NewHandle();
            values[h] = value;
            return h;
        }

        internal static object Lookup(IntPtr handle)
            => handle != IntPtr.Zero && values.TryGetValue(handle, out var v) ? v : null;

        static void Release(IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer != JniHandleOwnership.DoNotTransfer)
                values.TryRemove(handle, out _);
        }

        public static void DeleteLocalRef(IntPtr handle) => values.TryRemove(handle, out _);
        public static void DeleteGlobalRef(IntPtr handle) => values.TryRemove(handle, out _);
        /// <summary>
        /// Gives back the same handle rather than a new global reference as JNI does, so deleting
        /// either one removes the value from the table for both.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        public static IntPtr NewString(string text) => Store(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var s = Lookup(value) as string;
            Release(value, transfer);
            return s;
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : Store(array.Clone());

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var a = Lookup(array_ptr) as Array;
            Release(array_ptr, transfer);
            return a == null ? null : (Array)a.Clone();
        }

        public static T[] GetArray<T>(IntPtr array_ptr) => (Lookup(array_ptr) as T[])?.Clone() as T[];

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            if (dest != null && Lookup(src) is T[] a)
                Array.Copy(a, dest, Math.Min(a.Length, dest.Length));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            if (src != null && Lookup(dest) is T[] a)
                Array.Copy(src, a, Math.Min(a.Length, src.Length));
        }

        /// <summary>
        /// Always zero in this stub, unlike JNI, which returns the object's class reference.
        /// </summary>
        public static IntPtr GetObjectClass(IntPtr jobject) => IntPtr.Zero;
        public static string GetClassNameFromInstance(IntPtr jobject) => Java.Lang.Object.PeekObject(jobject)?.GetType().FullName;
        /// <summary>
        /// True for any non-zero handle whatever the class, unlike JNI, which checks the object's
        /// actual class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => obj != IntPtr.Zero;
        /// <summary>
        /// Always zero in this stub, unlike JNI, which returns a method id or throws
        /// NoSuchMethodError when the method is not found.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => IntPtr.Zero;

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod) { }
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { }

        internal static IntPtr StoreCollection(object value) => Store(value);
        internal static object TakeCollection(IntPtr handle, JniHandleOwnership transfer)
        {
            var v = Lookup(handle);
            Release(handle, transfer);
            return v;
        }
    }

    /// <summary>Updates the ids of the app's generated Resource classes from the libraries' resources; with no
    /// resource packaging here, the ids stay as generated.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged, unlike Xamarin.Android, which wraps it so that a managed
        /// exception is passed to Java instead of escaping into native code.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>Java-to-managed type name mappings registered by generated bindings.</summary>
    public static class TypeManager
    {
        static readonly List<(string[] packages, Converter<string, Type>[] lookups)> registrations =
            new List<(string[], Converter<string, Type>[])>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (registrations)
                registrations.Add((packages, lookups));
        }

        /// <summary>Finds "javaType:managed name" in the mappings and returns the managed name, or null.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            if (mappings == null || javaType == null)
                return null;
            foreach (var m in mappings) {
                var i = m.IndexOf(':');
                if (i > 0 && string.CompareOrdinal(m, 0, javaType, 0, i) == 0 && javaType.Length == i)
                    return m.Substring(i + 1);
            }
            return null;
        }
    }

    // The Java collection wrappers: a managed collection handed to "Java" is kept in the handle table and
    // comes back as the same items.

    public class JavaList<T> : List<T>
    {
        public JavaList() { }
        public JavaList(IEnumerable<T> items) : base(items) { }

        /// <summary>
        /// Gives a managed copy of the stored items, so changes to the result do not reach the
        /// collection behind the handle, unlike Xamarin.Android, whose wrapper reads and writes the
        /// Java collection itself.
        /// </summary>
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => JNIEnv.TakeCollection(handle, transfer) is IEnumerable<T> e ? new JavaList<T>(e) : null;

        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : JNIEnv.StoreCollection(new List<T>(items));
    }

    public class JavaCollection<T> : List<T>
    {
        public JavaCollection() { }
        public JavaCollection(IEnumerable<T> items) : base(items) { }

        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => JNIEnv.TakeCollection(handle, transfer) is IEnumerable<T> e ? new JavaCollection<T>(e) : null;

        public static IntPtr ToLocalJniHandle(ICollection<T> items) => items == null ? IntPtr.Zero : JNIEnv.StoreCollection(new List<T>(items));
    }

    public class JavaSet<T> : HashSet<T>
    {
        public JavaSet() { }
        public JavaSet(IEnumerable<T> items) : base(items) { }

        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => JNIEnv.TakeCollection(handle, transfer) is IEnumerable<T> e ? new JavaSet<T>(e) : null;

        public static IntPtr ToLocalJniHandle(ICollection<T> items) => items == null ? IntPtr.Zero : JNIEnv.StoreCollection(new List<T>(items));
    }

    public class JavaArray<T> : List<T>
    {
        public JavaArray() { }
        public JavaArray(IEnumerable<T> items) : base(items) { }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => JNIEnv.TakeCollection(handle, transfer) is IEnumerable<T> e ? new JavaArray<T>(e) : null;

        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : JNIEnv.StoreCollection(new List<T>(items));
    }

    public class JavaDictionary<K, V> : Dictionary<K, V>
    {
        public JavaDictionary() { }
        public JavaDictionary(IDictionary<K, V> items) : base(items) { }

        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => JNIEnv.TakeCollection(handle, transfer) is IDictionary<K, V> d ? new JavaDictionary<K, V>(d) : null;

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> items) => items == null ? IntPtr.Zero : JNIEnv.StoreCollection(new Dictionary<K, V>(items));
    }

    public class JavaDictionary : Hashtable
    {
        public JavaDictionary() { }
        public JavaDictionary(IDictionary items) : base(items) { }

        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
            => JNIEnv.TakeCollection(handle, transfer) is IDictionary d ? new JavaDictionary(d) : null;

        public static IntPtr ToLocalJniHandle(IDictionary items) => items == null ? IntPtr.Zero : JNIEnv.StoreCollection(new Hashtable(items));
    }
}
