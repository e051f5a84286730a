/*
 * Exposes the Java class com/geocomply/internal/onBind to managed code as a sealed subclass of the
 * bound WorkManager. Each member turns its arguments into JNI values and calls the Java method
 * with the matching name and signature through the shared _members table. Any reference that comes
 * back is wrapped in a managed peer. Managed code cannot construct instances; they come from Java,
 * for example through the static Values() call. The work-scheduling overrides forward straight to
 * the Java implementations. Local references created for strings and lists are freed after each
 * call, and managed arguments are kept alive until the call returns.
 */
using Android.Runtime;
using Com.Geocomply.Workmanager;
using Com.Geocomply.Workmanager.Datatypes;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Geocomply.Internal
{
    /// <summary>
    /// DoNotGenerateAcw means no Java wrapper class is emitted, so the Java class named here must
    /// already exist in the bound library, and the name must match exactly for the class lookup to
    /// succeed.
    /// </summary>
    [global::Android.Runtime.Register("com/geocomply/internal/onBind", DoNotGenerateAcw = true)]
    public sealed class OnBind : global::Com.Geocomply.Workmanager.WorkManager
    {
        /// <summary>
        /// Per-type cache of the Java class and of the method IDs looked up from the
        /// "name.signature" strings used below; each __id is resolved against this class and then
        /// reused on later calls.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/geocomply/internal/onBind", typeof(OnBind));

        /// <summary>
        /// Raw JNI handle of the Java class; new hides the base WorkManager member, so code
        /// reaching this type gets onBind's class rather than the parent's.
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
        /// against onBind rather than WorkManager.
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
        /// Reports this binding's Java class handle to the runtime base class; it is the same
        /// handle class_ref returns.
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
        /// Managed counterpart of ThresholdClass, taken from the type given to XAPeerMembers above.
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
        /// Wraps an existing Java object; transfer decides whether the wrapper takes ownership of
        /// javaReference. Because it is internal and the class is sealed, code outside the assembly
        /// gets instances only when Java objects are wrapped through GetObject.
        /// </summary>
        internal OnBind(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public unsafe global::Com.Geocomply.Internal.OnCreate Code
        {
            // The name and signature must match the Java getter exactly. getCode is also bound
            // with a String parameter as GetCode, and only the signature tells the two apart.
            [global::Android.Runtime.Register("getCode", "()Lcom/geocomply/internal/onCreate;", "")]
            get
            {
                const string __id = "getCode.()Lcom/geocomply/internal/onCreate;";
                // Nonvirtual dispatch runs onBind's own Java method. The JNI signature takes no
                // parameters, so null stands in for the argument array.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                // TransferLocalRef hands the returned local reference to the wrapper, which then
                // releases it; a zero handle from Java yields null.
                return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnCreate>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// First of three BuildConfig overloads. Each binds a different Java signature; this one
        /// differs from the String overload only in its parameters and return type.
        /// </summary>
        [global::Android.Runtime.Register("BuildConfig", "()Lcom/geocomply/internal/onDestroy;", "")]
        public unsafe global::Com.Geocomply.Internal.OnDestroy BuildConfig()
        {
            const string __id = "BuildConfig.()Lcom/geocomply/internal/onDestroy;";
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnDestroy>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Static overload: it needs no onBind instance and is dispatched through StaticMethods on
        /// the class itself.
        /// </summary>
        [global::Android.Runtime.Register("BuildConfig", "(Landroid/content/Context;Lcom/geocomply/internal/BaseFinalStageWorker;)V", "")]
        public static unsafe void BuildConfig(global::Android.Content.Context p0, global::Com.Geocomply.Internal.IBaseFinalStageWorker p1)
        {
            const string __id = "BuildConfig.(Landroid/content/Context;Lcom/geocomply/internal/BaseFinalStageWorker;)V";
            try
            {
                // The argument slots live on the stack only for this call, and their order must
                // follow the JNI signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // A null argument is sent as a zero handle, which Java sees as null. The
                // interface-typed p1 is cast to Java.Lang.Object to reach its handle, so an
                // implementation not derived from it throws InvalidCastException.
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                // Keeps the managed wrappers reachable until the Java call has finished, so
                // finalization cannot release their handles while Java still uses them.
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        [global::Android.Runtime.Register("BuildConfig", "(Ljava/lang/String;)Lcom/geocomply/internal/onCreate$valueOf;", "")]
        public unsafe global::Com.Geocomply.Internal.OnCreate.ValueOf BuildConfig(string p0)
        {
            // Creates a Java string as a local reference that this method owns, which is why the
            // finally block deletes it.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                const string __id = "BuildConfig.(Ljava/lang/String;)Lcom/geocomply/internal/onCreate$valueOf;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnCreate.ValueOf>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs even when the Java call throws, so repeated failures do not leak local
                // references.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// The Java boolean comes back directly, with no wrapper object created.
        /// </summary>
        [global::Android.Runtime.Register("CancelReason", "(Ljava/lang/String;)Z", "")]
        public unsafe bool CancelReason(string p0)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                const string __id = "CancelReason.(Ljava/lang/String;)Z";
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Overrides the WorkManager member, so a call through a WorkManager-typed reference lands
        /// here and reaches Java's beginUniqueWork.
        /// </summary>
        [global::Android.Runtime.Register("beginUniqueWork", "(Ljava/lang/String;Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "")]
        public override unsafe global::Com.Geocomply.Workmanager.WorkContinuation BeginUniqueWork(string uniqueWorkName, global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy existingWorkPolicy, global::System.Collections.Generic.IList<global::Com.Geocomply.Workmanager.OneTimeWorkRequest>? work)
        {
            IntPtr native_uniqueWorkName = JNIEnv.NewString(uniqueWorkName);
            // Produces a local reference to a java.util.List for work, which the finally block
            // releases together with the name string.
            IntPtr native_work = JavaList<global::Com.Geocomply.Workmanager.OneTimeWorkRequest>.ToLocalJniHandle(work);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_uniqueWorkName);
                // existingWorkPolicy is already a Java peer, so its existing handle is passed and
                // no new reference is created.
                __args[1] = new JniArgumentValue((existingWorkPolicy == null) ? IntPtr.Zero : ((global::Java.Lang.Object)existingWorkPolicy).Handle);
                __args[2] = new JniArgumentValue(native_work);
                const string __id = "beginUniqueWork.(Ljava/lang/String;Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_uniqueWorkName);
                JNIEnv.DeleteLocalRef(native_work);
                GC.KeepAlive(existingWorkPolicy);
                GC.KeepAlive(work);
            }
        }

        [global::Android.Runtime.Register("beginWith", "(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "")]
        public override unsafe global::Com.Geocomply.Workmanager.WorkContinuation BeginWith(global::System.Collections.Generic.IList<global::Com.Geocomply.Workmanager.OneTimeWorkRequest>? work)
        {
            IntPtr native_work = JavaList<global::Com.Geocomply.Workmanager.OneTimeWorkRequest>.ToLocalJniHandle(work);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_work);
                const string __id = "beginWith.(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_work);
                GC.KeepAlive(work);
            }
        }

        /// <summary>
        /// The JNI signature takes no arguments, so a null argument pointer is passed.
        /// </summary>
        [global::Android.Runtime.Register("cancelAllWork", "()V", "")]
        public override unsafe void CancelAllWork()
        {
            const string __id = "cancelAllWork.()V";
            _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, null);
        }

        [global::Android.Runtime.Register("cancelAllWorkByTag", "(Ljava/lang/String;)V", "")]
        public override unsafe void CancelAllWorkByTag(string tag)
        {
            IntPtr native_tag = JNIEnv.NewString(tag);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_tag);
                const string __id = "cancelAllWorkByTag.(Ljava/lang/String;)V";
                _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_tag);
            }
        }

        [global::Android.Runtime.Register("cancelUniqueWork", "(Ljava/lang/String;)V", "")]
        public override unsafe void CancelUniqueWork(string uniqueWorkName)
        {
            IntPtr native_uniqueWorkName = JNIEnv.NewString(uniqueWorkName);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_uniqueWorkName);
                const string __id = "cancelUniqueWork.(Ljava/lang/String;)V";
                _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_uniqueWorkName);
            }
        }

        /// <summary>
        /// The UUID goes across as its existing peer handle, so nothing needs deleting and the
        /// finally block only keeps it alive.
        /// </summary>
        [global::Android.Runtime.Register("cancelWorkById", "(Ljava/util/UUID;)V", "")]
        public override unsafe void CancelWorkById(global::Java.Util.UUID id)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((id == null) ? IntPtr.Zero : ((global::Java.Lang.Object)id).Handle);
                const string __id = "cancelWorkById.(Ljava/util/UUID;)V";
                _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                GC.KeepAlive(id);
            }
        }

        /// <summary>
        /// Takes the general WorkRequest list, while BeginWith and BeginUniqueWork accept only
        /// OneTimeWorkRequest items.
        /// </summary>
        [global::Android.Runtime.Register("enqueue", "(Ljava/util/List;)V", "")]
        public override unsafe void Enqueue(global::System.Collections.Generic.IList<global::Com.Geocomply.Workmanager.WorkRequest> workRequests)
        {
            IntPtr native_workRequests = JavaList<global::Com.Geocomply.Workmanager.WorkRequest>.ToLocalJniHandle(workRequests);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_workRequests);
                const string __id = "enqueue.(Ljava/util/List;)V";
                _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_workRequests);
                GC.KeepAlive(workRequests);
            }
        }

        /// <summary>
        /// Shares the Java name getCode with the Code getter but takes a String and returns a
        /// boolean.
        /// </summary>
        [global::Android.Runtime.Register("getCode", "(Ljava/lang/String;)Z", "")]
        public unsafe bool GetCode(string p0)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                const string __id = "getCode.(Ljava/lang/String;)Z";
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Static Java call that returns an onBind instance; a zero handle from Java gives null.
        /// </summary>
        [global::Android.Runtime.Register("values", "()Lcom/geocomply/internal/onBind;", "")]
        public static unsafe global::Com.Geocomply.Internal.OnBind Values()
        {
            const string __id = "values.()Lcom/geocomply/internal/onBind;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnBind>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Instance overload sharing the values name. The string list becomes a new local List
        /// reference that must be deleted, while p1 passes its existing handle.
        /// </summary>
        [global::Android.Runtime.Register("values", "(Ljava/util/List;Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;)Lcom/geocomply/internal/onCreate$valueOf;", "")]
        public unsafe global::Com.Geocomply.Internal.OnCreate.ValueOf Values(global::System.Collections.Generic.IList<string> p0, global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt p1)
        {
            IntPtr native_p0 = JavaList<string>.ToLocalJniHandle(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                const string __id = "values.(Ljava/util/List;Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;)Lcom/geocomply/internal/onCreate$valueOf;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnCreate.ValueOf>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

    }
}
