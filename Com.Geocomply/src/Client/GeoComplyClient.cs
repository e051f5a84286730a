/*
 * Exposes the Java class com/geocomply/client/GeoComplyClient to .NET code on Android and forwards
 * every property, method and static field through JNI using the shared _members table. Each Java
 * method appears in two forms. The first is a public member that calls into Java with a
 * name-and-signature key. The second is a static n_ callback, cached behind a Get…Handler method
 * named in the Register attribute, which lets Java reach an override in a managed subclass.
 * Strings and peers become JNI handles around each call, and local references are released in
 * finally blocks. Listener setters are also wrapped as .NET events that attach and detach an
 * implementor object on demand.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.OS;

using Android.Util;

using Java.Interop;
using Java.Util;

namespace Com.Geocomply.Client {
/// <summary>
/// DoNotGenerateAcw=true keeps a Java callable wrapper from being emitted for this type, because
/// the Java class named here already exists in the bound library. The string is the JNI class name
/// that the runtime maps to this .NET type.
/// </summary>
[global::Android.Runtime.Register ("com/geocomply/client/GeoComplyClient", DoNotGenerateAcw=true)]
public class GeoComplyClient : global::Java.Lang.Object, global::Com.Geocomply.Client.IGeoComplyClient {
    /// <summary>
    /// Looks up and caches JNI field and method IDs for the Java class by keys such as
    /// "getUserId.()Ljava/lang/String;". Every member below goes through this one instance, and
    /// JniPeerMembers hands the same table to the base class.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/client/GeoComplyClient", typeof (GeoComplyClient));

    // The following are fields from: com.geocomply.client.GeoComplyClient

    [global::Android.Runtime.Register ("CancelReason")]
    public static bool CancelReason {
        // The key is the Java field name, a dot, then its JNI type descriptor. Z marks a Java
        // boolean, so this reads a static boolean on the class itself rather than on any client
        // instance.
        get { return _members.StaticFields.GetBooleanValue("CancelReason.Z"); }
        // Writes the static boolean on the Java class. Because the field is static, every caller
        // in the process sees the change, not just one client object.
        set { _members.StaticFields.SetValue("CancelReason.Z", value); }
    }

    [global::Android.Runtime.Register ("valueOf")]
    public static bool ValueOf {
        // Uses the same static-boolean access as CancelReason, keyed by the Java field name
        // valueOf from the Register attribute above. The .NET name differs from it only in the
        // case of its first letter.
        get { return _members.StaticFields.GetBooleanValue("valueOf.Z"); }
        set { _members.StaticFields.SetValue("valueOf.Z", value); }
    }

    [global::Android.Runtime.Register ("values")]
    public static KeySet Values {
        // Reads an object-typed static field, where the part after the dot is the field's JNI
        // class descriptor. TransferLocalRef hands the returned local reference to GetObject,
        // which releases it after finding or creating the KeySet wrapper.
        get { return global::Java.Lang.Object.GetObject<KeySet>(_members.StaticFields.GetObjectValue("values.Lcom/geocomply/client/keySet;").Handle, JniHandleOwnership.TransferLocalRef); }
        set {
            // Turns the managed peer into a new JNI local reference so that SetValue has a raw
            // handle to store into the static field.
            IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
            try {
                _members.StaticFields.SetValue("values.Lcom/geocomply/client/keySet;", new JniObjectReference (local_value));
            } finally {
                // The local reference is only needed for the SetValue call. Deleting it in finally
                // keeps the JNI local reference table from growing when the setter runs repeatedly
                // or SetValue throws.
                JNIEnv.DeleteLocalRef (local_value);
            }
        }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        // Gives the base Java.Lang.Object this class's member table, so calls made through the
        // base resolve against com/geocomply/client/GeoComplyClient.
        get { return _members; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass {
        // The JNI class handle of the bound Java class, taken from the cached peer type. The base
        // class compares against this threshold when choosing how to dispatch into Java.
        get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType {
        // Managed counterpart of ThresholdClass: the .NET type the member table was built for,
        // here typeof(GeoComplyClient).
        get { return _members.ManagedPeerType; }
    }

    internal static IntPtr class_ref {
        // Returns the same class handle as ThresholdClass, but statically and internally, so other
        // code in the assembly can refer to the Java class without an instance.
        get { return _members.JniPeerType.PeerReference.Handle; }
    }

    /// <summary>
    /// Wraps an existing Java object given by its handle, and transfer says whether this wrapper
    /// takes over that reference. It is the only constructor here, so managed code obtains clients
    /// from GetInstance rather than with new.
    /// </summary>
    protected GeoComplyClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    /// <summary>
    /// Caches the delegate for the getCurrentUserSessionID callback. It starts null and is filled
    /// on the first request, so later registrations reuse one object.
    /// </summary>
    static Delegate cb_getCurrentUserSessionID;
#pragma warning disable 0169
    /// <summary>
    /// This is the connector named by the Register attribute on CurrentUserSessionID. On first use
    /// it wraps n_GetCurrentUserSessionID with JNINativeWrapper.CreateDelegate, which lets managed
    /// exceptions be handed back to Java instead of crossing the native boundary. _JniMarshal_PP_L
    /// is the shape that takes env and this and returns an object handle.
    /// </summary>
    static Delegate GetGetCurrentUserSessionIDHandler ()
    {
        if (cb_getCurrentUserSessionID == null)
            cb_getCurrentUserSessionID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrentUserSessionID);
        return cb_getCurrentUserSessionID;
    }

    /// <summary>
    /// Java reaches this entry point when it calls getCurrentUserSessionID on an object whose .NET
    /// type is a subclass overriding CurrentUserSessionID. It finds the managed peer, reads the
    /// property through the virtual getter and returns a Java string.
    /// </summary>
    static IntPtr n_GetCurrentUserSessionID (IntPtr jnienv, IntPtr native__this)
    {
        // DoNotTransfer is used because the this reference belongs to the calling JNI frame and
        // must not be released here. The ! only tells the compiler a peer is expected.
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // NewString builds a new java.lang.String local reference from the override's result, and
        // Java receives it as the method's return value.
        return JNIEnv.NewString (__this.CurrentUserSessionID);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getCurrentUserSessionID' and count(parameter)=0]"
    public virtual unsafe string? CurrentUserSessionID {
        // Binds the getter to the Java method getCurrentUserSessionID with descriptor
        // ()Ljava/lang/String;, meaning no arguments and a String result. It names the handler
        // above as the connector for overrides.
        [Register ("getCurrentUserSessionID", "()Ljava/lang/String;", "GetGetCurrentUserSessionIDHandler")]
        get {
            // Every member here uses this key format: the Java method name, a dot, then the JNI
            // descriptor. The member table resolves the method ID once per key and caches it.
            const string __id = "getCurrentUserSessionID.()Ljava/lang/String;";
            
            // Passes null for the argument array because the method takes none. For a subclass
            // instance, the virtual-invoke helper calls the Java method non-virtually, so an
            // override that calls base reaches Java instead of looping back into itself.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Copies the returned java.lang.String into a .NET string, and TransferLocalRef has
            // that call release the local reference. The property is typed string? so a missing
            // value can reach callers.
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Connector cache for getCustomFields, filled on first use by GetGetCustomFieldsHandler.
    /// </summary>
    static Delegate cb_getCustomFields;
#pragma warning restore 0169

    /// <summary>
    /// Builds the callback once with the same env-and-this, object-result shape as the session ID
    /// getter, then returns the cached delegate.
    /// </summary>
    static Delegate GetGetCustomFieldsHandler ()
    {
        if (cb_getCustomFields == null)
            cb_getCustomFields = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomFields);
        return cb_getCustomFields;
    }

    static IntPtr n_GetCustomFields (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Gives Java a new local reference to the CustomFields peer returned by the managed
        // override rather than the peer's own long-lived handle, so JNI can drop it when the
        // native call ends.
        return JNIEnv.ToLocalJniHandle (__this.CustomFields);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getCustomFields' and count(parameter)=0]"
    public virtual unsafe CustomFields? CustomFields {
        [Register ("getCustomFields", "()Lcom/geocomply/client/CustomFields;", "GetGetCustomFieldsHandler")]
        get {
            const string __id = "getCustomFields.()Lcom/geocomply/client/CustomFields;";
            
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Finds or creates a managed CustomFields wrapper for the returned handle. With
            // TransferLocalRef, it also becomes responsible for releasing that local reference.
            return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.CustomFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// DeviceConfigEventListener has both a getter and a setter, each bound to its own Java method,
    /// so it needs two connector caches (this one and the next).
    /// </summary>
    static Delegate cb_getDeviceConfigEventListener;
    static Delegate cb_setDeviceConfigEventListener_Lcom_geocomply_client_GeoComplyClientDeviceConfigListener_;
#pragma warning disable 0169
    /// <summary>
    /// Lazily creates the getter's callback delegate, following the same pattern as the other
    /// object-returning getters.
    /// </summary>
    static Delegate GetGetDeviceConfigEventListenerHandler ()
    {
        if (cb_getDeviceConfigEventListener == null)
            cb_getDeviceConfigEventListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeviceConfigEventListener);
        return cb_getDeviceConfigEventListener;
    }

    static IntPtr n_GetDeviceConfigEventListener (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Returns the listener produced by the managed property as a new local reference. Because
        // the interface is implemented by Java peers, ToLocalJniHandle can produce a handle for
        // it.
        return JNIEnv.ToLocalJniHandle (__this.DeviceConfigEventListener);
    }

    /// <summary>
    /// Connector for the setter. _JniMarshal_PPL_V describes a callback that takes env, this and
    /// one object handle and returns nothing.
    /// </summary>
    static Delegate GetSetDeviceConfigEventListener_Lcom_geocomply_client_GeoComplyClientDeviceConfigListener_Handler ()
    {
        if (cb_setDeviceConfigEventListener_Lcom_geocomply_client_GeoComplyClientDeviceConfigListener_ == null)
            cb_setDeviceConfigEventListener_Lcom_geocomply_client_GeoComplyClientDeviceConfigListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDeviceConfigEventListener_Lcom_geocomply_client_GeoComplyClientDeviceConfigListener_);
        return cb_setDeviceConfigEventListener_Lcom_geocomply_client_GeoComplyClientDeviceConfigListener_;
    }

    static void n_SetDeviceConfigEventListener_Lcom_geocomply_client_GeoComplyClientDeviceConfigListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_geoComplyClientDeviceConfigListener)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Wraps the Java listener argument as the managed interface without taking ownership.
        // There is no ! here, so a null argument from Java reaches the managed setter as null.
        var geoComplyClientDeviceConfigListener = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientDeviceConfigListener> (native_geoComplyClientDeviceConfigListener, JniHandleOwnership.DoNotTransfer);
        // Assigns through the virtual property, so the subclass override sees exactly the call
        // Java made.
        __this.DeviceConfigEventListener = geoComplyClientDeviceConfigListener;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getDeviceConfigEventListener' and count(parameter)=0]"
    public virtual unsafe IGeoComplyClientDeviceConfigListener? DeviceConfigEventListener {
        [Register ("getDeviceConfigEventListener", "()Lcom/geocomply/client/GeoComplyClientDeviceConfigListener;", "GetGetDeviceConfigEventListenerHandler")]
        get {
            const string __id = "getDeviceConfigEventListener.()Lcom/geocomply/client/GeoComplyClientDeviceConfigListener;";
            
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Wraps the listener returned by Java as IGeoComplyClientDeviceConfigListener and
            // takes over its local reference.
            return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientDeviceConfigListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        [Register ("setDeviceConfigEventListener", "(Lcom/geocomply/client/GeoComplyClientDeviceConfigListener;)V", "GetSetDeviceConfigEventListener_Lcom_geocomply_client_GeoComplyClientDeviceConfigListener_Handler")]
        set {
            const string __id = "setDeviceConfigEventListener.(Lcom/geocomply/client/GeoComplyClientDeviceConfigListener;)V";
            try {
                // stackalloc places the single JNI argument slot on the stack. It only has to live
                // through the call below, which is why the property is marked unsafe.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null listener is sent as a zero handle, which Java receives as null. Any other
                // value is cast to Java.Lang.Object to reach its Handle, so an implementation that
                // is not a Java peer throws InvalidCastException here.
                __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the managed listener reachable until the Java call returns. Without this,
                // the peer could be collected and its handle released while Java is still using
                // the argument.
                GC.KeepAlive (value);
            }
        }
    }

    /// <summary>
    /// Getter and setter connector caches for EventListener, filled on demand by the two handler
    /// methods below.
    /// </summary>
    static Delegate cb_getEventListener;
    static Delegate cb_setEventListener_Lcom_geocomply_client_GeoComplyClientListener_;
#pragma warning disable 0169
    /// <summary>
    /// Creates the getter's callback delegate only on the first request, then reuses it.
    /// </summary>
    static Delegate GetGetEventListenerHandler ()
    {
        if (cb_getEventListener == null)
            cb_getEventListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEventListener);
        return cb_getEventListener;
    }

    static IntPtr n_GetEventListener (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Hands the subclass override's listener back to Java as a new local reference.
        return JNIEnv.ToLocalJniHandle (__this.EventListener);
    }

    /// <summary>
    /// Connector for setEventListener, using the same one-object-argument, void shape as the other
    /// listener setters.
    /// </summary>
    static Delegate GetSetEventListener_Lcom_geocomply_client_GeoComplyClientListener_Handler ()
    {
        if (cb_setEventListener_Lcom_geocomply_client_GeoComplyClientListener_ == null)
            cb_setEventListener_Lcom_geocomply_client_GeoComplyClientListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetEventListener_Lcom_geocomply_client_GeoComplyClientListener_);
        return cb_setEventListener_Lcom_geocomply_client_GeoComplyClientListener_;
    }

    static void n_SetEventListener_Lcom_geocomply_client_GeoComplyClientListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_geoComplyClientListener)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Wraps the incoming listener without ownership. A null argument is allowed because the
        // target property is nullable.
        var geoComplyClientListener = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientListener> (native_geoComplyClientListener, JniHandleOwnership.DoNotTransfer);
        // The virtual setter lets a managed override intercept listener changes that come from
        // Java.
        __this.EventListener = geoComplyClientListener;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getEventListener' and count(parameter)=0]"
    public virtual unsafe IGeoComplyClientListener? EventListener {
        [Register ("getEventListener", "()Lcom/geocomply/client/GeoComplyClientListener;", "GetGetEventListenerHandler")]
        get {
            const string __id = "getEventListener.()Lcom/geocomply/client/GeoComplyClientListener;";
            
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Converts the returned handle to the managed listener interface and takes ownership
            // of the local reference.
            return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        [Register ("setEventListener", "(Lcom/geocomply/client/GeoComplyClientListener;)V", "GetSetEventListener_Lcom_geocomply_client_GeoComplyClientListener_Handler")]
        set {
            const string __id = "setEventListener.(Lcom/geocomply/client/GeoComplyClientListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Follows the same null-to-zero-handle rule as the DeviceConfigEventListener
                // setter. The GeolocationAvailable and GeolocationFailed events below also go
                // through this setter to install their shared implementor.
                __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the listener alive until setEventListener has returned.
                GC.KeepAlive (value);
            }
        }
    }

    /// <summary>
    /// Connector caches for GeolocationReason, one for the getter and one for the setter.
    /// </summary>
    static Delegate cb_getGeolocationReason;
    static Delegate cb_setGeolocationReason_Ljava_lang_String_;
#pragma warning disable 0169
    static Delegate GetGetGeolocationReasonHandler ()
    {
        if (cb_getGeolocationReason == null)
            cb_getGeolocationReason = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetGeolocationReason);
        return cb_getGeolocationReason;
    }

    static IntPtr n_GetGeolocationReason (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Converts the reason string returned by the managed override into a Java string for the
        // Java caller.
        return JNIEnv.NewString (__this.GeolocationReason);
    }

    static Delegate GetSetGeolocationReason_Ljava_lang_String_Handler ()
    {
        if (cb_setGeolocationReason_Ljava_lang_String_ == null)
            cb_setGeolocationReason_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetGeolocationReason_Ljava_lang_String_);
        return cb_setGeolocationReason_Ljava_lang_String_;
    }

    static void n_SetGeolocationReason_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_geoReason)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Copies the Java string argument into a .NET string. DoNotTransfer leaves that reference
        // to JNI, which frees it when the native call returns.
        var geoReason = JNIEnv.GetString (native_geoReason, JniHandleOwnership.DoNotTransfer);
        // Routes the value through the virtual property so a subclass override receives it.
        __this.GeolocationReason = geoReason;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getGeolocationReason' and count(parameter)=0]"
    public virtual unsafe string? GeolocationReason {
        [Register ("getGeolocationReason", "()Ljava/lang/String;", "GetGetGeolocationReasonHandler")]
        get {
            const string __id = "getGeolocationReason.()Ljava/lang/String;";
            
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Copies the Java result into a .NET string and releases the local reference.
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        [Register ("setGeolocationReason", "(Ljava/lang/String;)V", "GetSetGeolocationReason_Ljava_lang_String_Handler")]
        set {
            const string __id = "setGeolocationReason.(Ljava/lang/String;)V";
            // The java.lang.String local reference is created before the try block, so the finally
            // below only deletes a handle that was actually made.
            IntPtr native_value = JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Strings go in as the handle created above rather than as a peer object. That is
                // why this setter uses DeleteLocalRef instead of GC.KeepAlive.
                __args [0] = new JniArgumentValue (native_value);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Frees the local reference after setGeolocationReason returns, whether or not it
                // threw.
                JNIEnv.DeleteLocalRef (native_value);
            }
        }
    }

    /// <summary>
    /// Connector cache for hasAppUsagePermission, which returns a boolean.
    /// </summary>
    static Delegate cb_hasAppUsagePermission;
#pragma warning restore 0169

    /// <summary>
    /// _JniMarshal_PP_Z describes a callback that takes env and this and returns a Java boolean.
    /// </summary>
    static Delegate GetHasAppUsagePermissionHandler ()
    {
        if (cb_hasAppUsagePermission == null)
            cb_hasAppUsagePermission = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasAppUsagePermission);
        return cb_hasAppUsagePermission;
    }

    static bool n_HasAppUsagePermission (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Returns the override's bool directly. Unlike the string and object getters, no handle
        // has to be made.
        return __this.HasAppUsagePermission;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='hasAppUsagePermission' and count(parameter)=0]"
    public virtual unsafe bool HasAppUsagePermission {
        // Descriptor ()Z means no arguments and a boolean result.
        [Register ("hasAppUsagePermission", "()Z", "GetHasAppUsagePermissionHandler")]
        get {
            const string __id = "hasAppUsagePermission.()Z";
            
            // The Java boolean comes back as a .NET bool, so there is no local reference to
            // release.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }
    }

    /// <summary>
    /// Connector cache for isGeolocationInProgress, built the same way as the other boolean
    /// getters.
    /// </summary>
    static Delegate cb_isGeolocationInProgress;
#pragma warning disable 0169
    /// <summary>
    /// Wraps n_IsGeolocationInProgress once with the env-and-this, boolean-result shape.
    /// </summary>
    static Delegate GetIsGeolocationInProgressHandler ()
    {
        if (cb_isGeolocationInProgress == null)
            cb_isGeolocationInProgress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsGeolocationInProgress);
        return cb_isGeolocationInProgress;
    }

    static bool n_IsGeolocationInProgress (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Reads the value through the virtual getter, so Java receives the subclass override's
        // answer.
        return __this.IsGeolocationInProgress;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='isGeolocationInProgress' and count(parameter)=0]"
    public virtual unsafe bool IsGeolocationInProgress {
        [Register ("isGeolocationInProgress", "()Z", "GetIsGeolocationInProgressHandler")]
        get {
            const string __id = "isGeolocationInProgress.()Z";
            
            // Each read is a new JNI call and nothing is cached on the managed side, so two reads
            // can differ if the Java state changes between them.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }
    }

    /// <summary>
    /// Connector cache for isMyIpServiceRunning.
    /// </summary>
    static Delegate cb_isMyIpServiceRunning;
#pragma warning disable 0169
    /// <summary>
    /// Creates the boolean callback delegate on first request and reuses it after that.
    /// </summary>
    static Delegate GetIsMyIpServiceRunningHandler ()
    {
        if (cb_isMyIpServiceRunning == null)
            cb_isMyIpServiceRunning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMyIpServiceRunning);
        return cb_isMyIpServiceRunning;
    }

    static bool n_IsMyIpServiceRunning (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Forwards Java's call to the managed override of IsMyIpServiceRunning.
        return __this.IsMyIpServiceRunning;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='isMyIpServiceRunning' and count(parameter)=0]"
    public virtual unsafe bool IsMyIpServiceRunning {
        [Register ("isMyIpServiceRunning", "()Z", "GetIsMyIpServiceRunningHandler")]
        get {
            const string __id = "isMyIpServiceRunning.()Z";
            
            // Java is asked for this value on every read, and nothing here stores the result.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }
    }

    /// <summary>
    /// Connector cache for isUpdating.
    /// </summary>
    static Delegate cb_isUpdating;
#pragma warning restore 0169

    /// <summary>
    /// Builds the isUpdating callback once, using the same boolean-returning shape.
    /// </summary>
    static Delegate GetIsUpdatingHandler ()
    {
        if (cb_isUpdating == null)
            cb_isUpdating = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsUpdating);
        return cb_isUpdating;
    }

    static bool n_IsUpdating (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Returns the override's value to Java without conversion.
        return __this.IsUpdating;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='isUpdating' and count(parameter)=0]"
    public virtual unsafe bool IsUpdating {
        [Register ("isUpdating", "()Z", "GetIsUpdatingHandler")]
        get {
            const string __id = "isUpdating.()Z";
            
            // Queries Java directly, and the value is returned as is.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }
    }

    /// <summary>
    /// Getter and setter connector caches for the obsolete LogEventListener property.
    /// </summary>
    static Delegate cb_getLogEventListener;
    static Delegate cb_setLogEventListener_Lcom_geocomply_client_GeoComplyClientLogListener_;
#pragma warning disable 0169
    /// <summary>
    /// Carries the same obsolete mark as LogEventListener. The connector still works for subclasses
    /// that override the property.
    /// </summary>
    [global::System.Obsolete ("deprecated")]
    static Delegate GetGetLogEventListenerHandler ()
    {
        if (cb_getLogEventListener == null)
            cb_getLogEventListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLogEventListener);
        return cb_getLogEventListener;
    }

    [global::System.Obsolete ("deprecated")]
    static IntPtr n_GetLogEventListener (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Returns the override's log listener to Java as a new local reference.
        return JNIEnv.ToLocalJniHandle (__this.LogEventListener);
    }

    [global::System.Obsolete ("deprecated")]
    static Delegate GetSetLogEventListener_Lcom_geocomply_client_GeoComplyClientLogListener_Handler ()
    {
        if (cb_setLogEventListener_Lcom_geocomply_client_GeoComplyClientLogListener_ == null)
            cb_setLogEventListener_Lcom_geocomply_client_GeoComplyClientLogListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLogEventListener_Lcom_geocomply_client_GeoComplyClientLogListener_);
        return cb_setLogEventListener_Lcom_geocomply_client_GeoComplyClientLogListener_;
    }

    [global::System.Obsolete ("deprecated")]
    static void n_SetLogEventListener_Lcom_geocomply_client_GeoComplyClientLogListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clientLogListener)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Wraps the Java log listener argument without ownership. Null is passed on unchanged.
        var clientLogListener = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientLogListener> (native_clientLogListener, JniHandleOwnership.DoNotTransfer);
        // Assigns through the obsolete virtual property so that an override still receives the
        // value.
        __this.LogEventListener = clientLogListener;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getLogEventListener' and count(parameter)=0]"
    [global::System.Obsolete ("deprecated")]
    public virtual unsafe IGeoComplyClientLogListener? LogEventListener {
        [Register ("getLogEventListener", "()Lcom/geocomply/client/GeoComplyClientLogListener;", "GetGetLogEventListenerHandler")]
        get {
            const string __id = "getLogEventListener.()Lcom/geocomply/client/GeoComplyClientLogListener;";
            
            // Calls getLogEventListener and wraps the result as IGeoComplyClientLogListener.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientLogListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        [Register ("setLogEventListener", "(Lcom/geocomply/client/GeoComplyClientLogListener;)V", "GetSetLogEventListener_Lcom_geocomply_client_GeoComplyClientLogListener_Handler")]
        set {
            const string __id = "setLogEventListener.(Lcom/geocomply/client/GeoComplyClientLogListener;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Uses the same marshaling as the other listener setters. The LogEvent event below
                // installs its implementor through this setter.
                __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the log listener alive until Java has taken it.
                GC.KeepAlive (value);
            }
        }
    }

    /// <summary>
    /// Getter and setter connector caches for ReasonCode.
    /// </summary>
    static Delegate cb_getReasonCode;
    static Delegate cb_setReasonCode_Lcom_geocomply_client_ReasonCode_;
#pragma warning disable 0169
    static Delegate GetGetReasonCodeHandler ()
    {
        if (cb_getReasonCode == null)
            cb_getReasonCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReasonCode);
        return cb_getReasonCode;
    }

    static IntPtr n_GetReasonCode (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Converts the override's ReasonCode peer into a new local reference for Java.
        return JNIEnv.ToLocalJniHandle (__this.ReasonCode);
    }

    static Delegate GetSetReasonCode_Lcom_geocomply_client_ReasonCode_Handler ()
    {
        if (cb_setReasonCode_Lcom_geocomply_client_ReasonCode_ == null)
            cb_setReasonCode_Lcom_geocomply_client_ReasonCode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetReasonCode_Lcom_geocomply_client_ReasonCode_);
        return cb_setReasonCode_Lcom_geocomply_client_ReasonCode_;
    }

    static void n_SetReasonCode_Lcom_geocomply_client_ReasonCode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_reasonCode)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Wraps the Java ReasonCode argument without ownership. Null passes through because the
        // property is nullable.
        var reasonCode = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.ReasonCode> (native_reasonCode, JniHandleOwnership.DoNotTransfer);
        // Sets the value through the virtual property so that a subclass override sees it.
        __this.ReasonCode = reasonCode;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getReasonCode' and count(parameter)=0]"
    public virtual unsafe ReasonCode? ReasonCode {
        [Register ("getReasonCode", "()Lcom/geocomply/client/ReasonCode;", "GetGetReasonCodeHandler")]
        get {
            const string __id = "getReasonCode.()Lcom/geocomply/client/ReasonCode;";
            
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Finds or creates the managed ReasonCode wrapper for the returned handle.
            return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.ReasonCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        [Register ("setReasonCode", "(Lcom/geocomply/client/ReasonCode;)V", "GetSetReasonCode_Lcom_geocomply_client_ReasonCode_Handler")]
        set {
            const string __id = "setReasonCode.(Lcom/geocomply/client/ReasonCode;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // ReasonCode is passed as a peer handle, or as a zero handle when it is null.
                __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Keeps the ReasonCode peer alive for the length of setReasonCode.
                GC.KeepAlive (value);
            }
        }
    }

    /// <summary>
    /// Connector cache for getRequestUUID. The property is read-only, so there is no setter cache.
    /// </summary>
    static Delegate cb_getRequestUUID;
#pragma warning restore 0169

    static Delegate GetGetRequestUUIDHandler ()
    {
        if (cb_getRequestUUID == null)
            cb_getRequestUUID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRequestUUID);
        return cb_getRequestUUID;
    }

    static IntPtr n_GetRequestUUID (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Returns the override's RequestUUID string to Java as a new java.lang.String.
        return JNIEnv.NewString (__this.RequestUUID);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getRequestUUID' and count(parameter)=0]"
    public virtual unsafe string? RequestUUID {
        [Register ("getRequestUUID", "()Ljava/lang/String;", "GetGetRequestUUIDHandler")]
        get {
            const string __id = "getRequestUUID.()Ljava/lang/String;";
            
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Reads the value from Java on each access and copies it into a .NET string.
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Getter and setter connector caches for UserId.
    /// </summary>
    static Delegate cb_getUserId;
    static Delegate cb_setUserId_Ljava_lang_String_;
#pragma warning disable 0169
    static Delegate GetGetUserIdHandler ()
    {
        if (cb_getUserId == null)
            cb_getUserId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUserId);
        return cb_getUserId;
    }

    static IntPtr n_GetUserId (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Converts the managed UserId into a Java string for the Java caller.
        return JNIEnv.NewString (__this.UserId);
    }

    static Delegate GetSetUserId_Ljava_lang_String_Handler ()
    {
        if (cb_setUserId_Ljava_lang_String_ == null)
            cb_setUserId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUserId_Ljava_lang_String_);
        return cb_setUserId_Ljava_lang_String_;
    }

    static void n_SetUserId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userId)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Copies the Java userId string without taking ownership of its reference.
        var userId = JNIEnv.GetString (native_userId, JniHandleOwnership.DoNotTransfer);
        // Goes through the virtual setter so that a subclass can intercept the value.
        __this.UserId = userId;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getUserId' and count(parameter)=0]"
    public virtual unsafe string? UserId {
        [Register ("getUserId", "()Ljava/lang/String;", "GetGetUserIdHandler")]
        get {
            const string __id = "getUserId.()Ljava/lang/String;";
            
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Copies the returned Java string and releases the local reference.
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        [Register ("setUserId", "(Ljava/lang/String;)V", "GetSetUserId_Ljava_lang_String_Handler")]
        set {
            const string __id = "setUserId.(Ljava/lang/String;)V";
            // Creates the Java string for the new UserId before the try, so the finally only frees
            // what exists.
            IntPtr native_value = JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Frees the Java string once setUserId has returned.
                JNIEnv.DeleteLocalRef (native_value);
            }
        }
    }

    /// <summary>
    /// Getter and setter connector caches for UserPhoneNumber.
    /// </summary>
    static Delegate cb_getUserPhoneNumber;
    static Delegate cb_setUserPhoneNumber_Ljava_lang_String_;
#pragma warning disable 0169
    static Delegate GetGetUserPhoneNumberHandler ()
    {
        if (cb_getUserPhoneNumber == null)
            cb_getUserPhoneNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUserPhoneNumber);
        return cb_getUserPhoneNumber;
    }

    static IntPtr n_GetUserPhoneNumber (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Returns the override's phone number string to Java.
        return JNIEnv.NewString (__this.UserPhoneNumber);
    }

    static Delegate GetSetUserPhoneNumber_Ljava_lang_String_Handler ()
    {
        if (cb_setUserPhoneNumber_Ljava_lang_String_ == null)
            cb_setUserPhoneNumber_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUserPhoneNumber_Ljava_lang_String_);
        return cb_setUserPhoneNumber_Ljava_lang_String_;
    }

    static void n_SetUserPhoneNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userPhoneNumber)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Copies the Java argument into a .NET string, leaving its reference owned by JNI.
        var userPhoneNumber = JNIEnv.GetString (native_userPhoneNumber, JniHandleOwnership.DoNotTransfer);
        // Forwards the value to the virtual setter.
        __this.UserPhoneNumber = userPhoneNumber;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getUserPhoneNumber' and count(parameter)=0]"
    public virtual unsafe string? UserPhoneNumber {
        [Register ("getUserPhoneNumber", "()Ljava/lang/String;", "GetGetUserPhoneNumberHandler")]
        get {
            const string __id = "getUserPhoneNumber.()Ljava/lang/String;";
            
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Copies the Java result and releases its local reference.
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        [Register ("setUserPhoneNumber", "(Ljava/lang/String;)V", "GetSetUserPhoneNumber_Ljava_lang_String_Handler")]
        set {
            const string __id = "setUserPhoneNumber.(Ljava/lang/String;)V";
            // Builds one java.lang.String for the argument; it is the only local reference this
            // setter owns.
            IntPtr native_value = JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Deletes that reference after the call, even if setUserPhoneNumber threw.
                JNIEnv.DeleteLocalRef (native_value);
            }
        }
    }

    /// <summary>
    /// Connector cache for ackMyIpSuccess.
    /// </summary>
    static Delegate cb_ackMyIpSuccess;
#pragma warning restore 0169

    /// <summary>
    /// _JniMarshal_PP_V describes a callback that takes env and this and returns nothing.
    /// </summary>
    static Delegate GetAckMyIpSuccessHandler ()
    {
        if (cb_ackMyIpSuccess == null)
            cb_ackMyIpSuccess = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_AckMyIpSuccess);
        return cb_ackMyIpSuccess;
    }

    static void n_AckMyIpSuccess (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Lets Java's call reach the managed override of AckMyIpSuccess.
        __this.AckMyIpSuccess ();
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='ackMyIpSuccess' and count(parameter)=0]"
    [Register ("ackMyIpSuccess", "()V", "GetAckMyIpSuccessHandler")]
    public virtual unsafe void AckMyIpSuccess ()
    {
        const string __id = "ackMyIpSuccess.()V";
        
        // A void call with no arguments. A Java exception raised by the method is turned into a
        // .NET exception by the invoke helper.
        _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    }

    /// <summary>
    /// Connector cache for the three-argument cancelCurrentGeolocation.
    /// </summary>
    static Delegate cb_cancelCurrentGeolocation_Lcom_geocomply_client_CancelReason_Ljava_lang_String_Lcom_geocomply_client_GeoComplyClientGeolocationCancellationListener_;
#pragma warning disable 0169
    /// <summary>
    /// _JniMarshal_PPLLL_V describes env and this plus three object handles, with no result,
    /// matching reason, detailMessage and listener in that order.
    /// </summary>
    static Delegate GetCancelCurrentGeolocation_Lcom_geocomply_client_CancelReason_Ljava_lang_String_Lcom_geocomply_client_GeoComplyClientGeolocationCancellationListener_Handler ()
    {
        if (cb_cancelCurrentGeolocation_Lcom_geocomply_client_CancelReason_Ljava_lang_String_Lcom_geocomply_client_GeoComplyClientGeolocationCancellationListener_ == null)
            cb_cancelCurrentGeolocation_Lcom_geocomply_client_CancelReason_Ljava_lang_String_Lcom_geocomply_client_GeoComplyClientGeolocationCancellationListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_CancelCurrentGeolocation_Lcom_geocomply_client_CancelReason_Ljava_lang_String_Lcom_geocomply_client_GeoComplyClientGeolocationCancellationListener_);
        return cb_cancelCurrentGeolocation_Lcom_geocomply_client_CancelReason_Ljava_lang_String_Lcom_geocomply_client_GeoComplyClientGeolocationCancellationListener_;
    }

    static void n_CancelCurrentGeolocation_Lcom_geocomply_client_CancelReason_Ljava_lang_String_Lcom_geocomply_client_GeoComplyClientGeolocationCancellationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_reason, IntPtr native_detailMessage, IntPtr native_listener)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // The ! on reason, and later on listener and detailMessage, only satisfies the
        // non-nullable parameter types. A Java null still arrives as null at runtime.
        var reason = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.CancelReason> (native_reason, JniHandleOwnership.DoNotTransfer)!;
        // detailMessage is copied into a .NET string, and its JNI reference stays owned by the
        // calling frame.
        var detailMessage = JNIEnv.GetString (native_detailMessage, JniHandleOwnership.DoNotTransfer);
        var listener = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientGeolocationCancellationListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
        // Calls the virtual method so that a subclass override handles cancellation requests that
        // come from Java.
        __this.CancelCurrentGeolocation (reason, detailMessage!, listener);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='cancelCurrentGeolocation' and count(parameter)=3 and parameter[1][@type='com.geocomply.client.CancelReason'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.geocomply.client.GeoComplyClientGeolocationCancellationListener']]"
    [Register ("cancelCurrentGeolocation", "(Lcom/geocomply/client/CancelReason;Ljava/lang/String;Lcom/geocomply/client/GeoComplyClientGeolocationCancellationListener;)V", "GetCancelCurrentGeolocation_Lcom_geocomply_client_CancelReason_Ljava_lang_String_Lcom_geocomply_client_GeoComplyClientGeolocationCancellationListener_Handler")]
    public virtual unsafe void CancelCurrentGeolocation (global::Com.Geocomply.Client.CancelReason reason, string detailMessage, global::Com.Geocomply.Client.IGeoComplyClientGeolocationCancellationListener listener)
    {
        const string __id = "cancelCurrentGeolocation.(Lcom/geocomply/client/CancelReason;Ljava/lang/String;Lcom/geocomply/client/GeoComplyClientGeolocationCancellationListener;)V";
        // detailMessage is the only string argument, so it is the only local reference this method
        // creates and must delete.
        IntPtr native_detailMessage = JNIEnv.NewString (detailMessage);
        try {
            // Three argument slots, filled in the Java parameter order of reason, detailMessage,
            // listener.
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            // Although reason is declared non-nullable, the null check still maps a null value to
            // a zero handle instead of dereferencing it.
            __args [0] = new JniArgumentValue ((reason == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reason).Handle);
            __args [1] = new JniArgumentValue (native_detailMessage);
            // The listener gets the same null-or-Handle treatment. A non-peer implementation would
            // fail the cast here.
            __args [2] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
            // Deletes the string reference, and the two KeepAlive calls below hold reason and
            // listener until this point, so all three handles stay valid for the whole Java call.
            JNIEnv.DeleteLocalRef (native_detailMessage);
            GC.KeepAlive (reason);
            GC.KeepAlive (listener);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
    [Register ("getInstance", "(Landroid/content/Context;)Lcom/geocomply/client/GeoComplyClient;", "")]
    public static unsafe global::Com.Geocomply.Client.GeoComplyClient? GetInstance (global::Android.Content.Context? context)
    {
        // A static Java method: it goes through StaticMethods and passes no this reference.
        const string __id = "getInstance.(Landroid/content/Context;)Lcom/geocomply/client/GeoComplyClient;";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // A null context is sent to Java as a zero handle.
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
            // Calls getInstance on the class and receives a GeoComplyClient handle.
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // Reuses a registered managed peer for the returned Java object if there is one, and
            // otherwise builds a wrapper with the protected handle constructor.
            return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.GeoComplyClient> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            // Keeps the context alive until getInstance returns.
            GC.KeepAlive (context);
        }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='init' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
    [Register ("init", "(Landroid/app/Application;)V", "")]
    public static unsafe void Init (global::Android.App.Application? application)
    {
        // A static void method that takes an Android Application.
        const string __id = "init.(Landroid/app/Application;)V";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // The application is passed as its peer handle, or as zero when it is null.
            __args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
            _members.StaticMethods.InvokeVoidMethod (__id, __args);
        } finally {
            // Keeps the application reachable across the static call.
            GC.KeepAlive (application);
        }
    }

    /// <summary>
    /// Connector cache for invalidateUserSession.
    /// </summary>
    static Delegate cb_invalidateUserSession;
#pragma warning restore 0169

    /// <summary>
    /// Builds the void, no-argument callback delegate once.
    /// </summary>
    static Delegate GetInvalidateUserSessionHandler ()
    {
        if (cb_invalidateUserSession == null)
            cb_invalidateUserSession = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_InvalidateUserSession);
        return cb_invalidateUserSession;
    }

    static void n_InvalidateUserSession (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Forwards Java's call to the managed override.
        __this.InvalidateUserSession ();
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='invalidateUserSession' and count(parameter)=0]"
    [Register ("invalidateUserSession", "()V", "GetInvalidateUserSessionHandler")]
    public virtual unsafe void InvalidateUserSession ()
    {
        const string __id = "invalidateUserSession.()V";
        
        // A plain void call into Java. It has no arguments to marshal and no cleanup.
        _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    }

    /// <summary>
    /// Connector cache for isLocationServicesEnabled.
    /// </summary>
    static Delegate cb_isLocationServicesEnabled_Lcom_geocomply_client_IGeoComplyClient_LocationServiceType_;
#pragma warning disable 0169
    static Delegate GetIsLocationServicesEnabled_Lcom_geocomply_client_IGeoComplyClient_LocationServiceType_Handler ()
    {
        // _JniMarshal_PPL_Z describes one object argument and a boolean result.
        if (cb_isLocationServicesEnabled_Lcom_geocomply_client_IGeoComplyClient_LocationServiceType_ == null)
            cb_isLocationServicesEnabled_Lcom_geocomply_client_IGeoComplyClient_LocationServiceType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsLocationServicesEnabled_Lcom_geocomply_client_IGeoComplyClient_LocationServiceType_);
        return cb_isLocationServicesEnabled_Lcom_geocomply_client_IGeoComplyClient_LocationServiceType_;
    }

    static bool n_IsLocationServicesEnabled_Lcom_geocomply_client_IGeoComplyClient_LocationServiceType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serviceType)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Wraps the service type without ownership. A null value is passed on as is.
        var serviceType = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClient.LocationServiceType> (native_serviceType, JniHandleOwnership.DoNotTransfer);
        // Calls the virtual method so a subclass can answer for Java.
        var __ret = __this.IsLocationServicesEnabled (serviceType);
        return __ret;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='isLocationServicesEnabled' and count(parameter)=1 and parameter[1][@type='com.geocomply.client.IGeoComplyClient.LocationServiceType']]"
    [Register ("isLocationServicesEnabled", "(Lcom/geocomply/client/IGeoComplyClient$LocationServiceType;)Z", "GetIsLocationServicesEnabled_Lcom_geocomply_client_IGeoComplyClient_LocationServiceType_Handler")]
    public virtual unsafe bool IsLocationServicesEnabled (global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType? serviceType)
    {
        // LocationServiceType is a nested Java type: it is written with $ in the descriptor and as
        // IGeoComplyClient.LocationServiceType in .NET.
        const string __id = "isLocationServicesEnabled.(Lcom/geocomply/client/IGeoComplyClient$LocationServiceType;)Z";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // Sends the service type as a peer handle, or as zero when it is null.
            __args [0] = new JniArgumentValue ((serviceType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) serviceType).Handle);
            // Returns Java's boolean unchanged.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            return __rm;
        } finally {
            // Keeps the service type alive until the call ends.
            GC.KeepAlive (serviceType);
        }
    }

    /// <summary>
    /// Java has two requestGeolocation overloads, one with no arguments and one taking an int, so
    /// each gets its own connector cache.
    /// </summary>
    static Delegate cb_requestGeolocation;
    static Delegate cb_requestGeolocation_I;
#pragma warning disable 0169
    /// <summary>
    /// Builds the delegate for the no-argument overload.
    /// </summary>
    static Delegate GetRequestGeolocationHandler ()
    {
        if (cb_requestGeolocation == null)
            cb_requestGeolocation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RequestGeolocation);
        return cb_requestGeolocation;
    }

    static void n_RequestGeolocation (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        __this.RequestGeolocation ();
    }

    /// <summary>
    /// _JniMarshal_PPI_V: the int arrives as a plain value, not as a handle.
    /// </summary>
    static Delegate GetRequestGeolocation_IHandler ()
    {
        if (cb_requestGeolocation_I == null)
            cb_requestGeolocation_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_RequestGeolocation_I);
        return cb_requestGeolocation_I;
    }

    static void n_RequestGeolocation_I (IntPtr jnienv, IntPtr native__this, int timeout)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Calls the int overload of the managed override.
        __this.RequestGeolocation (timeout);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='requestGeolocation' and count(parameter)=0]"
    [Register ("requestGeolocation", "()V", "GetRequestGeolocationHandler")]
    public virtual unsafe void RequestGeolocation ()
    {
        const string __id = "requestGeolocation.()V";
        
        // Calls the no-argument Java overload selected by the descriptor ()V.
        _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='requestGeolocation' and count(parameter)=1 and parameter[1][@type='int']]"
    [Register ("requestGeolocation", "(I)V", "GetRequestGeolocation_IHandler")]
    public virtual unsafe void RequestGeolocation (int timeout)
    {
        // The (I)V descriptor in the key selects the Java overload, independently of how C#
        // resolved the call.
        const string __id = "requestGeolocation.(I)V";
        
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        // The int is stored by value in the JNI argument slot. With no handle or string to
        // release, this overload needs no try/finally.
        __args [0] = new JniArgumentValue (timeout);
        _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
    }

    /// <summary>
    /// Connector cache for setBluetoothListener. Java offers only a setter here, so there is no
    /// property.
    /// </summary>
    static Delegate cb_setBluetoothListener_Lcom_geocomply_client_GeoComplyClientBluetoothListener_;
#pragma warning disable 0169
    /// <summary>
    /// Builds the one-object-argument, void callback once.
    /// </summary>
    static Delegate GetSetBluetoothListener_Lcom_geocomply_client_GeoComplyClientBluetoothListener_Handler ()
    {
        if (cb_setBluetoothListener_Lcom_geocomply_client_GeoComplyClientBluetoothListener_ == null)
            cb_setBluetoothListener_Lcom_geocomply_client_GeoComplyClientBluetoothListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBluetoothListener_Lcom_geocomply_client_GeoComplyClientBluetoothListener_);
        return cb_setBluetoothListener_Lcom_geocomply_client_GeoComplyClientBluetoothListener_;
    }

    static void n_SetBluetoothListener_Lcom_geocomply_client_GeoComplyClientBluetoothListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_geoComplyClientBluetoothListener)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Wraps the Bluetooth listener argument without ownership, allowing null.
        var geoComplyClientBluetoothListener = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientBluetoothListener> (native_geoComplyClientBluetoothListener, JniHandleOwnership.DoNotTransfer);
        // Passes the listener to the virtual method so a subclass override sees it.
        __this.SetBluetoothListener (geoComplyClientBluetoothListener);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='setBluetoothListener' and count(parameter)=1 and parameter[1][@type='com.geocomply.client.GeoComplyClientBluetoothListener']]"
    [Register ("setBluetoothListener", "(Lcom/geocomply/client/GeoComplyClientBluetoothListener;)V", "GetSetBluetoothListener_Lcom_geocomply_client_GeoComplyClientBluetoothListener_Handler")]
    public virtual unsafe void SetBluetoothListener (global::Com.Geocomply.Client.IGeoComplyClientBluetoothListener? geoComplyClientBluetoothListener)
    {
        // SetBluetoothListener is also the registration callback for the two Bluetooth events
        // below.
        const string __id = "setBluetoothListener.(Lcom/geocomply/client/GeoComplyClientBluetoothListener;)V";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // Sends the listener as a peer handle, or as zero when it is null. The events' remove
            // path uses the null case to detach.
            __args [0] = new JniArgumentValue ((geoComplyClientBluetoothListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) geoComplyClientBluetoothListener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
            // Keeps the listener alive until Java has received it.
            GC.KeepAlive (geoComplyClientBluetoothListener);
        }
    }

    /// <summary>
    /// Connector cache for the two-string setCarbonUrl.
    /// </summary>
    static Delegate cb_setCarbonUrl_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
    /// <summary>
    /// _JniMarshal_PPLL_V describes two object handles in and nothing out.
    /// </summary>
    static Delegate GetSetCarbonUrl_Ljava_lang_String_Ljava_lang_String_Handler ()
    {
        if (cb_setCarbonUrl_Ljava_lang_String_Ljava_lang_String_ == null)
            cb_setCarbonUrl_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetCarbonUrl_Ljava_lang_String_Ljava_lang_String_);
        return cb_setCarbonUrl_Ljava_lang_String_Ljava_lang_String_;
    }

    static void n_SetCarbonUrl_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url, IntPtr native_apiKey)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Copies both strings without ownership. The ! on the next call only matches the
        // non-nullable parameters of SetCarbonUrl.
        var url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
        var apiKey = JNIEnv.GetString (native_apiKey, JniHandleOwnership.DoNotTransfer);
        __this.SetCarbonUrl (url!, apiKey!);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='setCarbonUrl' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
    [Register ("setCarbonUrl", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetCarbonUrl_Ljava_lang_String_Ljava_lang_String_Handler")]
    public virtual unsafe void SetCarbonUrl (string url, string apiKey)
    {
        const string __id = "setCarbonUrl.(Ljava/lang/String;Ljava/lang/String;)V";
        // Creates one Java string per argument. Both are freed in the finally block after the
        // call.
        IntPtr native_url = JNIEnv.NewString (url);
        IntPtr native_apiKey = JNIEnv.NewString (apiKey);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // Argument order follows the Java descriptor: url first, then apiKey.
            __args [0] = new JniArgumentValue (native_url);
            __args [1] = new JniArgumentValue (native_apiKey);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
            // Deletes both local references whether or not setCarbonUrl threw.
            JNIEnv.DeleteLocalRef (native_url);
            JNIEnv.DeleteLocalRef (native_apiKey);
        }
    }

    /// <summary>
    /// Connector cache for setLicense.
    /// </summary>
    static Delegate cb_setLicense_Ljava_lang_String_;
#pragma warning disable 0169
    static Delegate GetSetLicense_Ljava_lang_String_Handler ()
    {
        if (cb_setLicense_Ljava_lang_String_ == null)
            cb_setLicense_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLicense_Ljava_lang_String_);
        return cb_setLicense_Ljava_lang_String_;
    }

    static void n_SetLicense_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_license)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Copies the license string, and ! matches the non-nullable parameter.
        var license = JNIEnv.GetString (native_license, JniHandleOwnership.DoNotTransfer);
        __this.SetLicense (license!);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='setLicense' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("setLicense", "(Ljava/lang/String;)V", "GetSetLicense_Ljava_lang_String_Handler")]
    public virtual unsafe void SetLicense (string license)
    {
        const string __id = "setLicense.(Ljava/lang/String;)V";
        // Creates the Java string for the license before the try block.
        IntPtr native_license = JNIEnv.NewString (license);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_license);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
            // Releases the license string after the call.
            JNIEnv.DeleteLocalRef (native_license);
        }
    }

    /// <summary>
    /// Connector cache for setStopUpdatingListener.
    /// </summary>
    static Delegate cb_setStopUpdatingListener_Lcom_geocomply_client_GeoComplyClientStopUpdatingListener_;
#pragma warning disable 0169
    static Delegate GetSetStopUpdatingListener_Lcom_geocomply_client_GeoComplyClientStopUpdatingListener_Handler ()
    {
        if (cb_setStopUpdatingListener_Lcom_geocomply_client_GeoComplyClientStopUpdatingListener_ == null)
            cb_setStopUpdatingListener_Lcom_geocomply_client_GeoComplyClientStopUpdatingListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetStopUpdatingListener_Lcom_geocomply_client_GeoComplyClientStopUpdatingListener_);
        return cb_setStopUpdatingListener_Lcom_geocomply_client_GeoComplyClientStopUpdatingListener_;
    }

    static void n_SetStopUpdatingListener_Lcom_geocomply_client_GeoComplyClientStopUpdatingListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_geoComplyClientStopUpdatingListener)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Wraps the listener argument without ownership, so null is allowed.
        var geoComplyClientStopUpdatingListener = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientStopUpdatingListener> (native_geoComplyClientStopUpdatingListener, JniHandleOwnership.DoNotTransfer);
        __this.SetStopUpdatingListener (geoComplyClientStopUpdatingListener);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='setStopUpdatingListener' and count(parameter)=1 and parameter[1][@type='com.geocomply.client.GeoComplyClientStopUpdatingListener']]"
    [Register ("setStopUpdatingListener", "(Lcom/geocomply/client/GeoComplyClientStopUpdatingListener;)V", "GetSetStopUpdatingListener_Lcom_geocomply_client_GeoComplyClientStopUpdatingListener_Handler")]
    public virtual unsafe void SetStopUpdatingListener (global::Com.Geocomply.Client.IGeoComplyClientStopUpdatingListener? geoComplyClientStopUpdatingListener)
    {
        const string __id = "setStopUpdatingListener.(Lcom/geocomply/client/GeoComplyClientStopUpdatingListener;)V";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // Sends the peer handle, or zero for null. The StopUpdatingEvent remove path relies on
            // the null case.
            __args [0] = new JniArgumentValue ((geoComplyClientStopUpdatingListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) geoComplyClientStopUpdatingListener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
            // Keeps the listener reachable until Java holds it.
            GC.KeepAlive (geoComplyClientStopUpdatingListener);
        }
    }

    /// <summary>
    /// Connector cache for setUserSessionID. The value is read back through the separate
    /// CurrentUserSessionID property.
    /// </summary>
    static Delegate cb_setUserSessionID_Ljava_lang_String_;
#pragma warning disable 0169
    static Delegate GetSetUserSessionID_Ljava_lang_String_Handler ()
    {
        if (cb_setUserSessionID_Ljava_lang_String_ == null)
            cb_setUserSessionID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetUserSessionID_Ljava_lang_String_);
        return cb_setUserSessionID_Ljava_lang_String_;
    }

    static void n_SetUserSessionID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userSessionID)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // There is no ! here: the parameter is nullable, so a Java null passes straight through.
        var userSessionID = JNIEnv.GetString (native_userSessionID, JniHandleOwnership.DoNotTransfer);
        __this.SetUserSessionID (userSessionID);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='setUserSessionID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("setUserSessionID", "(Ljava/lang/String;)V", "GetSetUserSessionID_Ljava_lang_String_Handler")]
    public virtual unsafe void SetUserSessionID (string? userSessionID)
    {
        const string __id = "setUserSessionID.(Ljava/lang/String;)V";
        // Creates the Java string for the session ID before the try.
        IntPtr native_userSessionID = JNIEnv.NewString (userSessionID);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_userSessionID);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
            // Frees the session ID string after setUserSessionID returns.
            JNIEnv.DeleteLocalRef (native_userSessionID);
        }
    }

    /// <summary>
    /// Connector cache for showAppUsageSettings, which returns a boolean.
    /// </summary>
    static Delegate cb_showAppUsageSettings;
#pragma warning restore 0169

    static Delegate GetShowAppUsageSettingsHandler ()
    {
        if (cb_showAppUsageSettings == null)
            cb_showAppUsageSettings = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_ShowAppUsageSettings);
        return cb_showAppUsageSettings;
    }

    static bool n_ShowAppUsageSettings (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Java receives the managed override's boolean result.
        var __ret = __this.ShowAppUsageSettings ();
        return __ret;
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='showAppUsageSettings' and count(parameter)=0]"
    [Register ("showAppUsageSettings", "()Z", "GetShowAppUsageSettingsHandler")]
    public virtual unsafe bool ShowAppUsageSettings ()
    {
        const string __id = "showAppUsageSettings.()Z";
        
        // Returns Java's boolean. The method has no arguments to marshal.
        var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
        return __rm;
    }

    /// <summary>
    /// Connector cache for startMyIpService.
    /// </summary>
    static Delegate cb_startMyIpService_Lcom_geocomply_client_GeoComplyClientIpChangeListener_;
#pragma warning disable 0169
    static Delegate GetStartMyIpService_Lcom_geocomply_client_GeoComplyClientIpChangeListener_Handler ()
    {
        if (cb_startMyIpService_Lcom_geocomply_client_GeoComplyClientIpChangeListener_ == null)
            cb_startMyIpService_Lcom_geocomply_client_GeoComplyClientIpChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartMyIpService_Lcom_geocomply_client_GeoComplyClientIpChangeListener_);
        return cb_startMyIpService_Lcom_geocomply_client_GeoComplyClientIpChangeListener_;
    }

    static void n_StartMyIpService_Lcom_geocomply_client_GeoComplyClientIpChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ipChangeListener)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Wraps the IP change listener without ownership, allowing null.
        var ipChangeListener = global::Java.Lang.Object.GetObject<Com.Geocomply.Client.IGeoComplyClientIpChangeListener> (native_ipChangeListener, JniHandleOwnership.DoNotTransfer);
        __this.StartMyIpService (ipChangeListener);
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='startMyIpService' and count(parameter)=1 and parameter[1][@type='com.geocomply.client.GeoComplyClientIpChangeListener']]"
    [Register ("startMyIpService", "(Lcom/geocomply/client/GeoComplyClientIpChangeListener;)V", "GetStartMyIpService_Lcom_geocomply_client_GeoComplyClientIpChangeListener_Handler")]
    public virtual unsafe void StartMyIpService (global::Com.Geocomply.Client.IGeoComplyClientIpChangeListener? ipChangeListener)
    {
        const string __id = "startMyIpService.(Lcom/geocomply/client/GeoComplyClientIpChangeListener;)V";
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // Sends the listener as a peer handle, or as zero when it is null.
            __args [0] = new JniArgumentValue ((ipChangeListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ipChangeListener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        } finally {
            // Keeps the listener alive for the duration of the call.
            GC.KeepAlive (ipChangeListener);
        }
    }

    /// <summary>
    /// Connector cache for startUpdating.
    /// </summary>
    static Delegate cb_startUpdating;
#pragma warning disable 0169
    static Delegate GetStartUpdatingHandler ()
    {
        if (cb_startUpdating == null)
            cb_startUpdating = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartUpdating);
        return cb_startUpdating;
    }

    static void n_StartUpdating (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Forwards Java's call to the managed override.
        __this.StartUpdating ();
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='startUpdating' and count(parameter)=0]"
    [Register ("startUpdating", "()V", "GetStartUpdatingHandler")]
    public virtual unsafe void StartUpdating ()
    {
        const string __id = "startUpdating.()V";
        
        // A void call with no arguments.
        _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    }

    /// <summary>
    /// Connector cache for stopMyIpService.
    /// </summary>
    static Delegate cb_stopMyIpService;
#pragma warning disable 0169
    static Delegate GetStopMyIpServiceHandler ()
    {
        if (cb_stopMyIpService == null)
            cb_stopMyIpService = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopMyIpService);
        return cb_stopMyIpService;
    }

    static void n_StopMyIpService (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Forwards Java's call to the managed override.
        __this.StopMyIpService ();
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='stopMyIpService' and count(parameter)=0]"
    [Register ("stopMyIpService", "()V", "GetStopMyIpServiceHandler")]
    public virtual unsafe void StopMyIpService ()
    {
        const string __id = "stopMyIpService.()V";
        
        // A void call with no arguments and no cleanup.
        _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    }

    /// <summary>
    /// Connector cache for stopUpdating.
    /// </summary>
    static Delegate cb_stopUpdating;
#pragma warning disable 0169
    static Delegate GetStopUpdatingHandler ()
    {
        if (cb_stopUpdating == null)
            cb_stopUpdating = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopUpdating);
        return cb_stopUpdating;
    }

    static void n_StopUpdating (IntPtr jnienv, IntPtr native__this)
    {
        var __this = global::Java.Lang.Object.GetObject<GeoComplyClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
        // Forwards Java's call to the managed override.
        __this.StopUpdating ();
    }
#pragma warning restore 0169

    // Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GeoComplyClient']/method[@name='stopUpdating' and count(parameter)=0]"
    [Register ("stopUpdating", "()V", "GetStopUpdatingHandler")]
    public virtual unsafe void StopUpdating ()
    {
        const string __id = "stopUpdating.()V";
        
        // A void call with no arguments.
        _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
    }

    /// <summary>
    /// Weak link to the single Bluetooth listener implementor shared by the BluetoothDisable and
    /// BluetoothPermissionNotGranted events. Because it is a WeakReference, this field alone does
    /// not keep the implementor alive.
    /// </summary>
    private WeakReference? weak_implementor_SetBluetoothListener;
    public event EventHandler<global::Com.Geocomply.Client.BluetoothDisableEventArgs> BluetoothDisable {
        add {
            // Reuses the implementor held in the weak reference. If there is none, or it was
            // collected, a new one is made with the factory below and passed to
            // SetBluetoothListener. Then value is added to its disable handler.
            global::Java.Interop.EventHelper.AddEventHandler<global::Com.Geocomply.Client.IGeoComplyClientBluetoothListener, global::Com.Geocomply.Client.IGeoComplyClientBluetoothListenerImplementor>(
                    ref weak_implementor_SetBluetoothListener,
                    __CreateIGeoComplyClientBluetoothListenerImplementor,
                    SetBluetoothListener,
                    __h => __h.OnBluetoothDisableHandler += value);
        }
            remove {
            // Removes value first. If the implementor then reports __IsEmpty, meaning neither
            // Bluetooth event has handlers left, SetBluetoothListener(null) detaches it from Java.
            global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Geocomply.Client.IGeoComplyClientBluetoothListener, global::Com.Geocomply.Client.IGeoComplyClientBluetoothListenerImplementor>(
                    ref weak_implementor_SetBluetoothListener,
                    global::Com.Geocomply.Client.IGeoComplyClientBluetoothListenerImplementor.__IsEmpty,
                    __v => SetBluetoothListener (null),
                    __h => __h.OnBluetoothDisableHandler -= value);
        }
    }

    public event EventHandler<global::Com.Geocomply.Client.BluetoothPermissionNotGrantedEventArgs> BluetoothPermissionNotGranted {
        add {
            // Shares the implementor with BluetoothDisable, so subscribing to both events installs
            // one Java listener, not two.
            global::Java.Interop.EventHelper.AddEventHandler<global::Com.Geocomply.Client.IGeoComplyClientBluetoothListener, global::Com.Geocomply.Client.IGeoComplyClientBluetoothListenerImplementor>(
                    ref weak_implementor_SetBluetoothListener,
                    __CreateIGeoComplyClientBluetoothListenerImplementor,
                    SetBluetoothListener,
                    __h => __h.OnBluetoothPermissionNotGrantedHandler += value);
        }
            remove {
            // Removing the last BluetoothPermissionNotGranted handler leaves the listener attached
            // while BluetoothDisable still has handlers.
            global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Geocomply.Client.IGeoComplyClientBluetoothListener, global::Com.Geocomply.Client.IGeoComplyClientBluetoothListenerImplementor>(
                    ref weak_implementor_SetBluetoothListener,
                    global::Com.Geocomply.Client.IGeoComplyClientBluetoothListenerImplementor.__IsEmpty,
                    __v => SetBluetoothListener (null),
                    __h => __h.OnBluetoothPermissionNotGrantedHandler -= value);
        }
    }

    private global::Com.Geocomply.Client.IGeoComplyClientBluetoothListenerImplementor __CreateIGeoComplyClientBluetoothListenerImplementor ()
    {
        // Factory for the Bluetooth implementor, given this client. It runs only when the weak
        // reference is empty or dead.
        return new global::Com.Geocomply.Client.IGeoComplyClientBluetoothListenerImplementor (this);
    }

    /// <summary>
    /// Weak link to the implementor behind StopUpdatingEvent.
    /// </summary>
    private WeakReference? weak_implementor_SetStopUpdatingListener;
    public event EventHandler<global::Com.Geocomply.Client.GeoComplyClientStopUpdatingEventArgs> StopUpdatingEvent {
        add {
            // Registers the implementor through SetStopUpdatingListener the first time a handler
            // is added.
            global::Java.Interop.EventHelper.AddEventHandler<global::Com.Geocomply.Client.IGeoComplyClientStopUpdatingListener, global::Com.Geocomply.Client.IGeoComplyClientStopUpdatingListenerImplementor>(
                    ref weak_implementor_SetStopUpdatingListener,
                    __CreateIGeoComplyClientStopUpdatingListenerImplementor,
                    SetStopUpdatingListener,
                    __h => __h.Handler += value);
        }
            remove {
            // Detaches the listener with SetStopUpdatingListener(null) once the implementor has no
            // handlers left.
            global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Geocomply.Client.IGeoComplyClientStopUpdatingListener, global::Com.Geocomply.Client.IGeoComplyClientStopUpdatingListenerImplementor>(
                    ref weak_implementor_SetStopUpdatingListener,
                    global::Com.Geocomply.Client.IGeoComplyClientStopUpdatingListenerImplementor.__IsEmpty,
                    __v => SetStopUpdatingListener (null),
                    __h => __h.Handler -= value);
        }
    }

    private global::Com.Geocomply.Client.IGeoComplyClientStopUpdatingListenerImplementor __CreateIGeoComplyClientStopUpdatingListenerImplementor ()
    {
        // Creates the stop-updating implementor for this client.
        return new global::Com.Geocomply.Client.IGeoComplyClientStopUpdatingListenerImplementor (this);
    }


    /// <summary>
    /// Weak link to the implementor behind DeviceConfigEvent.
    /// </summary>
    private WeakReference? weak_implementor___SetDeviceConfigEventListener;
    public event EventHandler<global::Com.Geocomply.Client.GeoComplyClientDeviceConfigEventArgs> DeviceConfigEvent {
        add {
            // This listener is exposed as a property rather than a Set method, so registration
            // goes through the DeviceConfigEventListener setter.
            global::Java.Interop.EventHelper.AddEventHandler<global::Com.Geocomply.Client.IGeoComplyClientDeviceConfigListener, global::Com.Geocomply.Client.IGeoComplyClientDeviceConfigListenerImplementor>(
                    ref weak_implementor___SetDeviceConfigEventListener,
                    __CreateIGeoComplyClientDeviceConfigListenerImplementor,
                    __v => DeviceConfigEventListener = __v,
                    __h => __h.Handler += value);
        }
            remove {
            // Sets DeviceConfigEventListener to null once the last handler is gone.
            global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Geocomply.Client.IGeoComplyClientDeviceConfigListener, global::Com.Geocomply.Client.IGeoComplyClientDeviceConfigListenerImplementor>(
                    ref weak_implementor___SetDeviceConfigEventListener,
                    global::Com.Geocomply.Client.IGeoComplyClientDeviceConfigListenerImplementor.__IsEmpty,
                    __v => DeviceConfigEventListener = null,
                    __h => __h.Handler -= value);
        }
    }

    private global::Com.Geocomply.Client.IGeoComplyClientDeviceConfigListenerImplementor __CreateIGeoComplyClientDeviceConfigListenerImplementor ()
    {
        // Creates the device-config implementor for this client.
        return new global::Com.Geocomply.Client.IGeoComplyClientDeviceConfigListenerImplementor (this);
    }

    /// <summary>
    /// Shared by GeolocationAvailable and GeolocationFailed, which both put their handlers on one
    /// IGeoComplyClientListenerImplementor installed through the EventListener setter.
    /// </summary>
    private WeakReference? weak_implementor___SetEventListener;
    public event EventHandler<global::Com.Geocomply.Client.GeolocationAvailableEventArgs> GeolocationAvailable {
        add {
            // Assigning EventListener directly passes a different object to setEventListener,
            // while this weak reference still points at the implementor that holds the event
            // handlers.
            global::Java.Interop.EventHelper.AddEventHandler<global::Com.Geocomply.Client.IGeoComplyClientListener, global::Com.Geocomply.Client.IGeoComplyClientListenerImplementor>(
                    ref weak_implementor___SetEventListener,
                    __CreateIGeoComplyClientListenerImplementor,
                    __v => EventListener = __v,
                    __h => __h.OnGeolocationAvailableHandler += value);
        }
            remove {
            // The implementor stays attached while GeolocationFailed still has handlers.
            // EventListener becomes null only once __IsEmpty holds.
            global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Geocomply.Client.IGeoComplyClientListener, global::Com.Geocomply.Client.IGeoComplyClientListenerImplementor>(
                    ref weak_implementor___SetEventListener,
                    global::Com.Geocomply.Client.IGeoComplyClientListenerImplementor.__IsEmpty,
                    __v => EventListener = null,
                    __h => __h.OnGeolocationAvailableHandler -= value);
        }
    }

    public event EventHandler<global::Com.Geocomply.Client.GeolocationFailedEventArgs> GeolocationFailed {
        add {
            // Adds to the same implementor as GeolocationAvailable, creating and registering it
            // first if needed.
            global::Java.Interop.EventHelper.AddEventHandler<global::Com.Geocomply.Client.IGeoComplyClientListener, global::Com.Geocomply.Client.IGeoComplyClientListenerImplementor>(
                    ref weak_implementor___SetEventListener,
                    __CreateIGeoComplyClientListenerImplementor,
                    __v => EventListener = __v,
                    __h => __h.OnGeolocationFailedHandler += value);
        }
            remove {
            // Detaches only when neither geolocation event has handlers remaining.
            global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Geocomply.Client.IGeoComplyClientListener, global::Com.Geocomply.Client.IGeoComplyClientListenerImplementor>(
                    ref weak_implementor___SetEventListener,
                    global::Com.Geocomply.Client.IGeoComplyClientListenerImplementor.__IsEmpty,
                    __v => EventListener = null,
                    __h => __h.OnGeolocationFailedHandler -= value);
        }
    }

    private global::Com.Geocomply.Client.IGeoComplyClientListenerImplementor __CreateIGeoComplyClientListenerImplementor ()
    {
        // Creates the shared geolocation implementor for this client.
        return new global::Com.Geocomply.Client.IGeoComplyClientListenerImplementor (this);
    }

    /// <summary>
    /// Weak link to the implementor behind LogEvent.
    /// </summary>
    private WeakReference? weak_implementor___SetLogEventListener;
    public event EventHandler<global::Com.Geocomply.Client.GeoComplyClientLogEventArgs> LogEvent {
        add {
            // Registers through the obsolete LogEventListener property setter.
            global::Java.Interop.EventHelper.AddEventHandler<global::Com.Geocomply.Client.IGeoComplyClientLogListener, global::Com.Geocomply.Client.IGeoComplyClientLogListenerImplementor>(
                    ref weak_implementor___SetLogEventListener,
                    __CreateIGeoComplyClientLogListenerImplementor,
                    __v => LogEventListener = __v,
                    __h => __h.Handler += value);
        }
            remove {
            // Clears LogEventListener once the implementor has no handlers left.
            global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Geocomply.Client.IGeoComplyClientLogListener, global::Com.Geocomply.Client.IGeoComplyClientLogListenerImplementor>(
                    ref weak_implementor___SetLogEventListener,
                    global::Com.Geocomply.Client.IGeoComplyClientLogListenerImplementor.__IsEmpty,
                    __v => LogEventListener = null,
                    __h => __h.Handler -= value);
        }
    }

    private global::Com.Geocomply.Client.IGeoComplyClientLogListenerImplementor __CreateIGeoComplyClientLogListenerImplementor ()
    {
        // Creates the log implementor for this client.
        return new global::Com.Geocomply.Client.IGeoComplyClientLogListenerImplementor (this);
    }
}
}
