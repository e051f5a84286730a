/*
 * Binds the Java class com/geocomply/internal/onBluetoothDisable as an inheritable managed type
 * whose three Java methods can be overridden from C#. Each method comes with a static delegate
 * cache and a handler getter, named in its Register attribute, that creates and caches that
 * delegate. It also has a native callback that Java invokes on managed subclasses. The callback
 * wraps the incoming JNI handles without taking ownership, calls the virtual managed method, and
 * returns the result as a new local reference. Unless overridden, the managed method marshals its
 * arguments and calls the Java implementation through the shared _members table.
 */
using Android.Runtime;
using Com.Geocomply.Interfaces;
using Java.Interop;
using Java.Lang;
using Java.Net;
using Java.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Geocomply.Internal
{
    /// <summary>
    /// No Java wrapper is generated, so this Java class must already exist in the bound library.
    /// The class is not sealed, so managed subclasses can derive from it through the protected
    /// constructor.
    /// </summary>
    [global::Android.Runtime.Register("com/geocomply/internal/onBluetoothDisable", DoNotGenerateAcw = true)]
    public class OnBluetoothDisable : global::Java.Lang.Object
    {
        /// <summary>
        /// Per-type cache of the Java class and of the method IDs resolved from each
        /// "name.signature" __id below.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/geocomply/internal/onBluetoothDisable", typeof(OnBluetoothDisable));

        /// <summary>
        /// JNI handle of the Java class; new hides the member inherited from Java.Lang.Object.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the runtime this type's member table, so base-class machinery resolves members
        /// against this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Reports this binding's Java class handle to the base class; it is the same handle
        /// class_ref returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Managed type paired with ThresholdClass, taken from the type given to XAPeerMembers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Protected, so subclasses can wrap a Java reference handed to them; transfer decides
        /// whether the new wrapper owns javaReference.
        /// </summary>
        protected OnBluetoothDisable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Delegate for the InvokeValues callback; it stays null until the handler getter first
        /// runs and is then reused.
        /// </summary>
        static Delegate? cb_InvokeValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_;

        /// <summary>
        /// Entry point Java calls for InvokeValues. DoNotTransfer leaves every handle owned by the
        /// Java caller. The ! operators only silence warnings, so a null Java argument still
        /// arrives as null.
        /// </summary>
        static IntPtr n_InvokeValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Com.Geocomply.Internal.OnBluetoothDisable __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnBluetoothDisable>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Net.HttpURLConnection? p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection>(native_p0, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Geocomply.Internal.IIsMyIpServiceRunning? p1 = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.IIsMyIpServiceRunning>(native_p1, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Geocomply.Interfaces.ILogger? p2 = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger>(native_p2, JniHandleOwnership.DoNotTransfer)!;
            // Calls the virtual method so that a managed override runs. Its result becomes a new
            // local reference that Java receives as the return value, or a zero handle when the
            // result is null.
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.InvokeValues(p0, p1, p2));
            return __ret;
        }

        /// <summary>
        /// The runtime looks this getter up by the name given in the Register attribute when it
        /// registers natives. The cast picks the marshal delegate type whose parameters match the
        /// callback exactly.
        /// </summary>
        private static Delegate GetInvokeValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_Handler()
        {
            if (cb_InvokeValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_ == null)
                cb_InvokeValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_L)n_InvokeValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_);
            return cb_InvokeValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_;
        }

        /// <summary>
        /// Binds a Java method that takes and returns an HttpURLConnection; values below takes the
        /// same arguments but returns a plain Object.
        /// </summary>
        [global::Android.Runtime.Register("InvokeValues", "(Ljava/net/HttpURLConnection;Lcom/geocomply/internal/isMyIpServiceRunning;Lcom/geocomply/interfaces/ILogger;)Ljava/net/HttpURLConnection;", "GetInvokeValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_Handler")]
        public virtual unsafe global::Java.Net.HttpURLConnection? InvokeValues(global::Java.Net.HttpURLConnection? p0, global::Com.Geocomply.Internal.IIsMyIpServiceRunning? p1, global::Com.Geocomply.Interfaces.ILogger? p2)
        {
            const string __id = "InvokeValues.(Ljava/net/HttpURLConnection;Lcom/geocomply/internal/isMyIpServiceRunning;Lcom/geocomply/interfaces/ILogger;)Ljava/net/HttpURLConnection;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                // On an instance of this exact type the call dispatches virtually. On a managed
                // subclass it calls the Java implementation nonvirtually, so an override that
                // calls base does not loop back into itself through the callback.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                // Takes ownership of the returned local reference; a zero handle yields null.
                return global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps all three wrappers reachable until Java has returned, so their handles
                // stay valid during the call.
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Delegate cache for the values callback, kept separate from the InvokeValues one.
        /// </summary>
        static Delegate? cb_values_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_;

        /// <summary>
        /// Unwraps its arguments the same way as the InvokeValues callback, but routes to Values,
        /// whose result can be any Java object.
        /// </summary>
        static IntPtr n_Values_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Com.Geocomply.Internal.OnBluetoothDisable __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnBluetoothDisable>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Net.HttpURLConnection? p0 = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection>(native_p0, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Geocomply.Internal.IIsMyIpServiceRunning? p1 = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.IIsMyIpServiceRunning>(native_p1, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Geocomply.Interfaces.ILogger? p2 = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger>(native_p2, JniHandleOwnership.DoNotTransfer)!;
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.Values(p0, p1, p2));
            return __ret;
        }

        /// <summary>
        /// Creates the values delegate on first use and returns the cached one afterwards.
        /// </summary>
        private static Delegate GetValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_Handler()
        {
            if (cb_values_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_ == null)
                cb_values_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_L)n_Values_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_);
            return cb_values_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_;
        }

        /// <summary>
        /// The third Register argument names the handler getter above, which links Java's values to
        /// this class's native callback.
        /// </summary>
        [global::Android.Runtime.Register("values", "(Ljava/net/HttpURLConnection;Lcom/geocomply/internal/isMyIpServiceRunning;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;", "GetValues_Ljava_net_HttpURLConnection_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_Handler")]
        public virtual unsafe global::Java.Lang.Object? Values(global::Java.Net.HttpURLConnection? p0, global::Com.Geocomply.Internal.IIsMyIpServiceRunning? p1, global::Com.Geocomply.Interfaces.ILogger? p2)
        {
            const string __id = "values.(Ljava/net/HttpURLConnection;Lcom/geocomply/internal/isMyIpServiceRunning;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                // Dispatches the same way as InvokeValues: virtually for this exact type,
                // nonvirtually for managed subclasses.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Delegate cache for the seven-argument BuildConfig callback.
        /// </summary>
        static Delegate? cb_BuildConfig_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Ljava_lang_String_Lcom_geocomply_internal_onBluetoothPermissionNotGranted_values_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_;

        /// <summary>
        /// Strings are read with JNIEnv.GetString, the Map through JavaDictionary.FromJniHandle and
        /// the remaining arguments as peer objects, none of them taking ownership of Java's
        /// handles.
        /// </summary>
        static IntPtr n_BuildConfig_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Ljava_lang_String_Lcom_geocomply_internal_onBluetoothPermissionNotGranted_values_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5, IntPtr native_p6)
        {
            global::Com.Geocomply.Internal.OnBluetoothDisable __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnBluetoothDisable>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.IDictionary<string, string>? p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle(native_p1, JniHandleOwnership.DoNotTransfer)!;
            string? p2 = JNIEnv.GetString(native_p2, JniHandleOwnership.DoNotTransfer)!;
            string? p3 = JNIEnv.GetString(native_p3, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Geocomply.Internal.OnBluetoothPermissionNotGranted.Values? p4 = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnBluetoothPermissionNotGranted.Values>(native_p4, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Geocomply.Internal.IIsMyIpServiceRunning? p5 = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.IIsMyIpServiceRunning>(native_p5, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Geocomply.Interfaces.ILogger? p6 = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger>(native_p6, JniHandleOwnership.DoNotTransfer)!;
            // A null result becomes a zero handle, which Java receives as null.
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.BuildConfig(p0, p1, p2, p3, p4, p5, p6));
            return __ret;
        }

        private static Delegate GetBuildConfig_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Ljava_lang_String_Lcom_geocomply_internal_onBluetoothPermissionNotGranted_values_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_Handler()
        {
            // The cast uses the marshal delegate type for seven object arguments plus the
            // environment and instance pointers.
            if (cb_BuildConfig_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Ljava_lang_String_Lcom_geocomply_internal_onBluetoothPermissionNotGranted_values_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_ == null)
                cb_BuildConfig_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Ljava_lang_String_Lcom_geocomply_internal_onBluetoothPermissionNotGranted_values_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLLLLLL_L)n_BuildConfig_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Ljava_lang_String_Lcom_geocomply_internal_onBluetoothPermissionNotGranted_values_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_);
            return cb_BuildConfig_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Ljava_lang_String_Lcom_geocomply_internal_onBluetoothPermissionNotGranted_values_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_;
        }

        /// <summary>
        /// Argument order and types here must match the Java signature; the callback above unwraps
        /// them in the same order.
        /// </summary>
        [global::Android.Runtime.Register("BuildConfig", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;Ljava/lang/String;Lcom/geocomply/internal/onBluetoothPermissionNotGranted$values;Lcom/geocomply/internal/isMyIpServiceRunning;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;", "GetBuildConfig_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Ljava_lang_String_Lcom_geocomply_internal_onBluetoothPermissionNotGranted_values_Lcom_geocomply_internal_isMyIpServiceRunning_Lcom_geocomply_interfaces_ILogger_Handler")]
        public virtual unsafe global::Java.Lang.Object? BuildConfig(string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1, string? p2, string? p3, global::Com.Geocomply.Internal.OnBluetoothPermissionNotGranted.Values? p4, global::Com.Geocomply.Internal.IIsMyIpServiceRunning? p5, global::Com.Geocomply.Interfaces.ILogger? p6)
        {
            const string __id = "BuildConfig.(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;Ljava/lang/String;Lcom/geocomply/internal/onBluetoothPermissionNotGranted$values;Lcom/geocomply/internal/isMyIpServiceRunning;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;";
            // The three strings and the map become new local references before the try block; each
            // is deleted in finally. p4 to p6 are existing peers passed by handle, so they need
            // only KeepAlive.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[7];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(native_p3);
                // p4 is a Java.Lang.Object-derived peer read through Handle directly, while the
                // interface-typed p5 and p6 need a cast first.
                __args[4] = new JniArgumentValue((p4 == null) ? IntPtr.Zero : p4.Handle);
                __args[5] = new JniArgumentValue((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p5).Handle);
                __args[6] = new JniArgumentValue((p6 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p6).Handle);
                // Uses the same virtual-or-nonvirtual dispatch as the other two methods, so a
                // managed override calling base reaches Java's implementation.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs even when the call throws, freeing all four references created before the
                // try block.
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                JNIEnv.DeleteLocalRef(native_p3);
                // Keeps the dictionary and the peer arguments reachable until the Java call has
                // finished.
                GC.KeepAlive(p1);
                GC.KeepAlive(p4);
                GC.KeepAlive(p5);
                GC.KeepAlive(p6);
            }
        }
    }
}
