/*
 * Exposes a Java interface and its nested callback interface to C#. Each Register attribute gives
 * the Java method name, its JNI signature and a connector, which names a handler method on an
 * invoker type. IBuildConfigInvoker handles both directions for IBuildConfig. For managed-to-Java
 * calls, its constructor checks the handle's class and pins a global reference to the object's
 * runtime class, and Values uses that class to look up and call the Java method. For
 * Java-to-managed calls, the delegate from GetValues_Ljava_util_HashMap_IIHandler finds the
 * managed peer and forwards the arguments to it.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Geocomply.Workmanager.Datatypes;
using Java.Util;

namespace Com.Geocomply.Internal;

[global::Android.Runtime.Register("com/geocomply/internal/startMyIpService", "", "Com.Geocomply.Internal.IStartMyIpServiceInvoker")]
public interface IStartMyIpService: IJavaObject, IJavaPeerable
{
    [global::Android.Runtime.Register("CancelReason", "()Z", "GetCancelReasonHandler:Com.Geocomply.Internal.IStartMyIpServiceInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
    bool CancelReason();

    /// <summary>
    /// Both CancelReason overloads share one Java name, so only their JNI signatures, ()Z and the
    /// UUID/BuildConfig form, tell them apart.
    /// </summary>
    [global::Android.Runtime.Register("CancelReason", "(Ljava/util/UUID;Lcom/geocomply/internal/startMyIpService$BuildConfig;)Z", "GetCancelReason_Ljava_util_UUID_Lcom_geocomply_internal_startMyIpService_BuildConfig_Handler:Com.Geocomply.Internal.IStartMyIpServiceInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
    bool CancelReason(UUID p0, IStartMyIpService.IBuildConfig p1);

    /// <summary>
    /// The long parameter matches the J in the JNI signature, and the result is a java.util.UUID
    /// peer.
    /// </summary>
    [global::Android.Runtime.Register("getCode", "(Lcom/geocomply/internal/isGeolocationInProgress;J)Ljava/util/UUID;", "GetGetCode_Lcom_geocomply_internal_isGeolocationInProgress_JHandler:Com.Geocomply.Internal.IStartMyIpServiceInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
    UUID GetCode(IsGeolocationInProgress p0, long p1);

    [global::Android.Runtime.Register("com/geocomply/internal/startMyIpService$BuildConfig", DoNotGenerateAcw = true)]
    internal class IBuildConfigInvoker:
        global::Java.Lang.Object,
        IStartMyIpService.IBuildConfig
    {
        /// <summary>
        /// Holds a global reference to the wrapped instance's runtime class, not the declared
        /// interface class. It is created in the constructor, used for method ID lookups and as
        /// ThresholdClass, and released in Dispose.
        /// </summary>
        nint class_ref;

        /// <summary>
        /// Static peer-member table keyed by the JNI name, shared by every invoker instance.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/geocomply/internal/startMyIpService$BuildConfig", typeof(IStartMyIpService.IBuildConfigInvoker));

        /// <summary>
        /// Resolves the declared interface class, which Validate uses for its instance check.
        /// </summary>
        static nint java_class_ref {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Returns the per-instance runtime class, so base-class lookups resolve against the
        /// concrete Java class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass {
            get {
                return class_ref;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        public static IStartMyIpService.IBuildConfig GetObject (nint handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IStartMyIpService.IBuildConfig>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the base-constructor argument, so a handle of the wrong class throws
        /// InvalidCastException, naming both Java classes, before any peer is set up.
        /// </summary>
        static nint Validate (nint handle)
        {
            if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException (string.Format (global::System.Globalization.CultureInfo.CurrentCulture, "Unable to convert instance of type '{0}' to type '{1}'.",
                        global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
                        "com.geocomply.internal.startMyIpService.BuildConfig"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The zero check and the reset make a second Dispose skip DeleteGlobalRef instead of
            // deleting the same reference twice.
            if (this.class_ref != IntPtr.Zero)
                global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IBuildConfigInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that is only valid in the current JNI
            // frame. It is promoted to a global reference so class_ref outlives the frame, and the
            // local reference is freed at once.
            IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
            global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// The delegate is created on the first call and reused on every later call.
        /// </summary>
        static Delegate? cb_values_Ljava_util_HashMap_II;
#pragma warning disable 0169
        static Delegate GetValues_Ljava_util_HashMap_IIHandler ()
        {
            if (cb_values_Ljava_util_HashMap_II == null)
                cb_values_Ljava_util_HashMap_II = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_V (n_Values_Ljava_util_HashMap_II));
            return cb_values_Ljava_util_HashMap_II;
        }

        /// <summary>
        /// The entry point Java calls into. DoNotTransfer leaves ownership of the receiver and map
        /// references with the Java side. The HashMap handle is wrapped as an IDictionary view
        /// before being passed on.
        /// </summary>
        static void n_Values_Ljava_util_HashMap_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
        {
            var __this = global::Java.Lang.Object.GetObject<IStartMyIpService.IBuildConfig> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.Values (p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// The method ID is looked up against class_ref on the first call and cached per instance.
        /// </summary>
        IntPtr id_values_Ljava_util_HashMap_II;
        public unsafe void Values (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0, int p1, int p2)
        {
            const string __id = "(Ljava/util/HashMap;II)V";
            if (id_values_Ljava_util_HashMap_II == IntPtr.Zero)
                id_values_Ljava_util_HashMap_II = JNIEnv.GetMethodID (class_ref, "values", __id);
            // Converts the dictionary to a new local JNI reference, which is deleted once the Java
            // call returns.
            IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p0);
            // Argument order must match the (HashMap, int, int) signature.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_values_Ljava_util_HashMap_II, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

    }

	/// <summary>
	/// Java code that implements this interface reaches managed callers through
	/// IBuildConfigInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/geocomply/internal/startMyIpService$BuildConfig", "", "Com.Geocomply.Internal.IStartMyIpService/IBuildConfigInvoker")]
	interface IBuildConfig : IJavaObject, IJavaPeerable {

		[global::Android.Runtime.Register ("values", "(Ljava/util/HashMap;II)V", "GetValues_Ljava_util_HashMap_IIHandler:Com.Geocomply.Internal.IStartMyIpService/IBuildConfigInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
		void Values (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0, int p1, int p2);
	}
}
