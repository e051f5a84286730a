/*
 * Exposes a Java client interface and a Java log listener interface to C#, each with a nested Java
 * enum. The `LocationServiceType` and `LogLevel` wrappers work the same way. Each constant is read
 * on demand from the Java class's static field through a `JniPeerMembers` table that the enum's
 * members share. `ValueOf` and `Values` call the Java enum's static `valueOf` and `values` methods
 * through that same table. Java calls to C# implementations of the listener go through the invoker
 * type named in the `Register` attribute.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Client {
    /// <summary>
    /// The third `Register` argument names the invoker type that wraps a Java object implementing
    /// this interface when it is handed to C#.
    /// </summary>
    [Register ("com/geocomply/client/IGeoComplyClient", "", "Com.Geocomply.Client.IGeoComplyClientInvoker")]
    public interface IGeoComplyClient : global::Android.Runtime.IJavaObject {
        /// <summary>
        /// `DoNotGenerateAcw` is set because the Java enum already exists, so no Java callable
        /// wrapper class is generated for it. Instances are only ever wrappers around Java enum
        /// constants.
        /// </summary>
        [Register ("com/geocomply/client/IGeoComplyClient$LocationServiceType", DoNotGenerateAcw=true)]
        public sealed class LocationServiceType : global::Java.Lang.Enum {

            /// <summary>
            /// The `Register` name must match the Java constant's name exactly, or the field lookup
            /// below fails at runtime.
            /// </summary>
            [Register ("GPS_LOCATION")]
            public static global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType GpsLocation {
                get {
                    // The key is the Java field name, a dot, then its JNI type descriptor. Each
                    // get does a fresh JNI static field read. `TransferLocalRef` hands the
                    // returned local reference to `GetObject`, which takes ownership of it, so no
                    // local references pile up across repeated reads.
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType> (members.StaticFields.GetObjectValue ("GPS_LOCATION.Lcom/geocomply/client/IGeoComplyClient$LocationServiceType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Same lookup pattern as `GpsLocation`, for the second of the two constants this
            /// wrapper exposes.
            /// </summary>
            [Register ("WIFI_AND_MOBILE_NETWORK_LOCATION")]
            public static global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType WifiAndMobileNetworkLocation {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType> (members.StaticFields.GetObjectValue ("WIFI_AND_MOBILE_NETWORK_LOCATION.Lcom/geocomply/client/IGeoComplyClient$LocationServiceType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// One `JniPeerMembers` per wrapper type, tying the Java class name to this managed
            /// type. Every field read and static method call in this class goes through it, so the
            /// class name string must match the Java class exactly.
            /// </summary>
            private static readonly global::Java.Interop.JniPeerMembers members = new global::Android.Runtime.XAPeerMembers ("com/geocomply/client/IGeoComplyClient$LocationServiceType", typeof (global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType));

            /// <summary>
            /// Raw JNI class handle, taken from the shared peer members.
            /// </summary>
            internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers => members;

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType => members.ManagedPeerType;

            /// <summary>
            /// Used by `GetObject` to wrap an existing Java reference. `transfer` says whether the
            /// wrapper takes over or copies the given reference.
            /// </summary>
            internal LocationServiceType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }


            [Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/IGeoComplyClient$LocationServiceType;", "")]
            public static unsafe global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType ValueOf (string name)
            {
                // Creates a JNI local reference to a new Java string. The `finally` block deletes
                // it whether or not the call throws, so repeated calls do not exhaust the local
                // reference table.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    // A single argument slot on the stack is enough, because `valueOf` takes
                    // exactly one parameter. It lives only for this call.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    // Calls Java's static `valueOf`. A name with no matching constant raises
                    // Java's `IllegalArgumentException`, which reaches the caller as a Java
                    // exception, not a null result.
                    var __rm = members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/geocomply/client/IGeoComplyClient$LocationServiceType;", __args);
                    // The returned local reference is owned by `GetObject` from here on. Deleting
                    // it again here would double-free it.
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            [Register ("values", "()[Lcom/geocomply/client/IGeoComplyClient$LocationServiceType;", "")]
            public static unsafe global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType[] Values ()
            {
                // Passes null arguments because `values` takes none. `GetArray` builds a managed
                // array of wrappers from the Java array and, with `TransferLocalRef`, releases the
                // Java array reference.
                return (global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType[]) JNIEnv.GetArray (members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/geocomply/client/IGeoComplyClient$LocationServiceType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType));
            }
        }
    }

    // Metadata.xml XPath interface reference: path="/api/package[@name='com.geocomply.client']/interface[@name='GeoComplyClientLogListener']"
    [Obsolete ("This class is obsoleted in this android platform")]
    [Register ("com/geocomply/client/GeoComplyClientLogListener", "", "Com.Geocomply.Client.IGeoComplyClientLogListenerInvoker")]
    public interface IGeoComplyClientLogListener : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// The Java callback receives a level and a message string. The handler getter named here
        /// belongs to the invoker, which routes Java calls into a C# implementation.
        /// </summary>
        [Register ("onLogUpdated", "(Lcom/geocomply/client/GeoComplyClientLogListener$LogLevel;Ljava/lang/String;)V", "GetOnLogUpdated_Lcom_geocomply_client_GeoComplyClientLogListener_LogLevel_Ljava_lang_String_Handler:Com.Geocomply.Client.IGeoComplyClientLogListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnLogUpdated (global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel p0, string p1);

        /// <summary>
        /// Enum wrapper built on the same pattern as `LocationServiceType`. It exposes three
        /// constants, read from the listener's nested Java enum.
        /// </summary>
        [Register ("com/geocomply/client/GeoComplyClientLogListener$LogLevel", DoNotGenerateAcw=true)]
        public sealed class LogLevel : global::Java.Lang.Enum {

            [Register ("ERROR")]
            public static global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel Error {
                get {
                    // The field descriptor uses the listener's Java class name, not the C#
                    // interface name. The two differ by the leading `I`.
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel> (members.StaticFields.GetObjectValue ("ERROR.Lcom/geocomply/client/GeoComplyClientLogListener$LogLevel;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register ("INFO")]
            public static global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel Info {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel> (members.StaticFields.GetObjectValue ("INFO.Lcom/geocomply/client/GeoComplyClientLogListener$LogLevel;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register ("WARNING")]
            public static global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel Warning {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel> (members.StaticFields.GetObjectValue ("WARNING.Lcom/geocomply/client/GeoComplyClientLogListener$LogLevel;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Peer member table for `LogLevel`. It is separate from the one in
            /// `LocationServiceType` because each is bound to its own Java class.
            /// </summary>
            private static readonly global::Java.Interop.JniPeerMembers members = new global::Android.Runtime.XAPeerMembers ("com/geocomply/client/GeoComplyClientLogListener$LogLevel", typeof (global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel));

            internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers => members;

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType => members.ManagedPeerType;

            internal LogLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }


            /// <summary>
            /// Same local-reference handling as `LocationServiceType.ValueOf`: the string reference
            /// is freed in `finally` and the result's ownership passes to `GetObject`.
            /// </summary>
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/GeoComplyClientLogListener$LogLevel;", "")]
            public static unsafe global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel ValueOf (string name)
            {
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    var __rm = members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/geocomply/client/GeoComplyClientLogListener$LogLevel;", __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            /// <summary>
            /// Returns every `LogLevel` constant as a managed array, in the order the Java `values`
            /// method gives them.
            /// </summary>
            [Register ("values", "()[Lcom/geocomply/client/GeoComplyClientLogListener$LogLevel;", "")]
            public static unsafe global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel[] Values ()
            {
                return (global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel[]) JNIEnv.GetArray (members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/geocomply/client/GeoComplyClientLogListener$LogLevel;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel));
            }
        }
    }
}
