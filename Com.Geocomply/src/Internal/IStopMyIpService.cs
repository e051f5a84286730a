/*
 * Exposes a Java interface whose three methods each take a Data and return a UUID, differing only
 * in their Java names. It also exposes a nested Java enum, BuildConfig. The two enum-constant
 * properties and the ValueOf and Values methods all work through one static _members table keyed
 * by the enum's JNI name. Each returned Java local reference is handed to the wrapper with
 * TransferLocalRef, so the wrapper releases it.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Geocomply.Workmanager.Datatypes;
using Java.Util;

namespace Com.Geocomply.Internal;

[global::Android.Runtime.Register("com/geocomply/internal/stopMyIpService", "", "Com.Geocomply.Internal.IStopMyIpServiceInvoker")]
public interface IStopMyIpService: IJavaObject, IJavaPeerable
{
    /// <summary>
    /// Bound to the Java method named BuildConfig under the C# name InvokeBuildConfig, because the
    /// nested type BuildConfig already uses that name in this interface.
    /// </summary>
    [global::Android.Runtime.Register("BuildConfig", "(Lcom/geocomply/workmanager/datatypes/Data;)Ljava/util/UUID;", "GetInvokeBuildConfig_Lcom_geocomply_workmanager_datatypes_Data_Handler:Com.Geocomply.Internal.IStopMyIpServiceInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
    UUID InvokeBuildConfig(Data p0);

    /// <summary>
    /// Has the same Data-to-UUID signature as InvokeBuildConfig and ValueOf; only the Java method
    /// name differs.
    /// </summary>
    [global::Android.Runtime.Register("CancelReason", "(Lcom/geocomply/workmanager/datatypes/Data;)Ljava/util/UUID;", "GetCancelReason_Lcom_geocomply_workmanager_datatypes_Data_Handler:Com.Geocomply.Internal.IStopMyIpServiceInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
    UUID CancelReason(Data p0);

    [global::Android.Runtime.Register("valueOf", "(Lcom/geocomply/workmanager/datatypes/Data;)Ljava/util/UUID;", "GetValueOf_Lcom_geocomply_workmanager_datatypes_Data_Handler:Com.Geocomply.Internal.IStopMyIpServiceInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
    UUID ValueOf(Data p0);

    [global::Android.Runtime.Register("com/geocomply/internal/stopMyIpService$BuildConfig", DoNotGenerateAcw = true)]
    public sealed class BuildConfig: global::Java.Lang.Enum
    {
        /// <summary>
        /// Static table through which every static field read and static method call below
        /// resolves.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/geocomply/internal/stopMyIpService$BuildConfig", typeof(BuildConfig));

        /// <summary>
        /// Reads the static enum field on every access. The key joins the field name with its type
        /// descriptor, and the returned local reference passes to the wrapper.
        /// </summary>
        [global::Android.Runtime.Register("BuildConfig")]
        public static global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig ABuildConfig {
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig>(_members.StaticFields.GetObjectValue ("BuildConfig.Lcom/geocomply/internal/stopMyIpService$BuildConfig;").Handle, ((global::Android.Runtime.JniHandleOwnership) (global::Android.Runtime.JniHandleOwnership.TransferLocalRef)));
            }
        }

        /// <summary>
        /// Same pattern as ABuildConfig, for the CancelReason constant.
        /// </summary>
        [global::Android.Runtime.Register("CancelReason")]
        public static global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig CancelReason {
            get {
                return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig>(_members.StaticFields.GetObjectValue ("CancelReason.Lcom/geocomply/internal/stopMyIpService$BuildConfig;").Handle, ((global::Android.Runtime.JniHandleOwnership) (global::Android.Runtime.JniHandleOwnership.TransferLocalRef)));
            }
        }

        /// <summary>
        /// Hides the inherited class_ref so it resolves this enum's class rather than
        /// java.lang.Enum's.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Uses the class named in _members, since the sealed type has no subclasses whose runtime
        /// class could differ.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used by the runtime when wrapping an existing handle. Unlike the invoker in the other
        /// interface, it performs no class check.
        /// </summary>
        internal BuildConfig(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Calls the enum's static valueOf. Java's Enum.valueOf throws for a name that matches no
        /// constant, so ValueOf("CancelReason") resolves to the same constant the CancelReason
        /// property reads.
        /// </summary>
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/geocomply/internal/stopMyIpService$BuildConfig;", "")]
        public static new unsafe global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig ValueOf(string name)
        {
			// Creates a Java string as a local reference. The finally block deletes it whether or
			// not the Java call throws.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString(name);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue(native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/geocomply/internal/stopMyIpService$BuildConfig;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig>(__rm.Handle, ((global::Android.Runtime.JniHandleOwnership) (global::Android.Runtime.JniHandleOwnership.TransferLocalRef)));
            }
			finally {
            global::Android.Runtime.JNIEnv.DeleteLocalRef(native_name);
            }
        }

        /// <summary>
        /// Calls the static values() with no arguments. The returned Java array is copied into a
        /// managed BuildConfig array, and its local reference is transferred.
        /// </summary>
        [global::Android.Runtime.Register("values", "()[Lcom/geocomply/internal/stopMyIpService$BuildConfig;", "")]
        public static new unsafe global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig[] Values()
        {
            return (global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig[]) global::Android.Runtime.JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lcom/geocomply/internal/stopMyIpService$BuildConfig;", null).Handle, ((global::Android.Runtime.JniHandleOwnership) (global::Android.Runtime.JniHandleOwnership.TransferLocalRef)), typeof(global::Com.Geocomply.Internal.IStopMyIpService.BuildConfig));
        }

    }
}
