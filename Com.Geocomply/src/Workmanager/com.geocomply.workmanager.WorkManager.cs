/*
 * Exposes a Java work-scheduling class to .NET over JNI: managed calls become JNI invocations on
 * the underlying Java object, and Java calls to the abstract methods are routed back into managed
 * overrides. The abstract WorkManager holds the single-request overloads, which it invokes
 * nonvirtually. It also holds, for each abstract method, a cached callback getter and a
 * native-to-managed entry point. WorkManagerInvoker is the concrete subclass, and it implements
 * each abstract method by calling the Java method with virtual dispatch. Each outgoing call packs
 * its arguments into a stack-allocated JniArgumentValue array and wraps any returned local
 * reference in a managed object that takes it over. A finally block then frees the local
 * references the call created and keeps managed arguments alive until Java returns.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Java.Interop;
using Java.Util;
using Com.Geocomply.Workmanager.Datatypes;

namespace Com.Geocomply.Workmanager
{
    /// <summary>
    /// DoNotGenerateAcw = true means no Java callable wrapper is produced for this type, so it
    /// binds to the existing Java class named here.
    /// </summary>
    [Register("com/geocomply/workmanager/WorkManager", DoNotGenerateAcw = true)]
    public abstract class WorkManager : Java.Lang.Object
    {
        /// <summary>
        /// Shared by all instances; caches the JNI class and method lookups addressed by the
        /// "name.(signature)" id strings used in each method below.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/geocomply/workmanager/WorkManager", typeof(WorkManager));

        /// <summary>
        /// Each cb_ field holds the delegate built by its matching Get...Handler method. The field
        /// stays null until Java first asks for that callback, and the static reference then keeps
        /// the delegate reachable for as long as Java may call it.
        /// </summary>
        static Delegate cb_beginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_;
        static Delegate cb_beginWith_Ljava_util_List_;
        static Delegate cb_cancelAllWork;
        static Delegate cb_cancelAllWorkByTag_Ljava_lang_String_;
        static Delegate cb_cancelUniqueWork_Ljava_lang_String_;
        static Delegate cb_cancelWorkById_Ljava_util_UUID_;
        static Delegate cb_enqueue_Ljava_util_List_;

        /// <summary>
        /// Raw JNI class handle for the Java class, taken from the cached peer members.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns the shared lookup cache, so calls made through this level resolve methods on
        /// this Java class.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// The Java class and managed type that this binding level stands for; ThresholdType comes
        /// from _members, so the invoker subclass reports its own type.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference instead of creating a Java object; transfer decides
        /// whether the wrapper takes over the reference or leaves it with the caller.
        /// </summary>
        protected WorkManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java instance for a managed subclass by way of the Java no-argument
        /// constructor.
        /// </summary>
        [Register(".ctor", "()V", "")]
        protected unsafe WorkManager() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "()V";

            // A non-zero Handle at this point means a Java peer is already attached, and creating
            // another would leave this wrapper pointing at a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance is given GetType() so the Java object matches the actual managed
            // subclass. SetHandle must run before FinishCreateInstance, because the finishing step
            // needs this wrapper already bound to the new reference.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        /// <summary>
        /// Calls the static no-argument getInstance and wraps the result, taking over the local
        /// reference it returns.
        /// </summary>
        public static unsafe WorkManager Instance
        {
            [Register("getInstance", "()Lcom/geocomply/workmanager/WorkManager;", "")]
            get
            {
                const string __id = "getInstance.()Lcom/geocomply/workmanager/WorkManager;";
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                return GetObject<WorkManager>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Calls the static getInstance that takes a context; a null context is passed to Java as a
        /// null reference.
        /// </summary>
        [Register("getInstance", "(Landroid/content/Context;)Lcom/geocomply/workmanager/WorkManager;", "")]
        public static unsafe WorkManager GetInstance(Context context)
        {
            const string __id = "getInstance.(Landroid/content/Context;)Lcom/geocomply/workmanager/WorkManager;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return GetObject<WorkManager>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps the context wrapper alive until Java has finished with its raw handle,
                // which was read before the call.
                GC.KeepAlive(context);
            }
        }

        /// <summary>
        /// Abstract list overload. The Register attribute's third argument names the getter that
        /// supplies the Java-to-managed callback when a managed subclass overrides this method.
        /// </summary>
        [Register("beginUniqueWork", "(Ljava/lang/String;Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "GetBeginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_Handler")]
        public abstract WorkContinuation BeginUniqueWork(string p0, ExistingWorkPolicy p1, IList<OneTimeWorkRequest> p2);

        /// <summary>
        /// Single-request overload with a fixed body, not an override point. It is invoked
        /// nonvirtually, so the Java implementation at this class's level runs even when the object
        /// is a subclass.
        /// </summary>
        [Register("beginUniqueWork", "(Ljava/lang/String;Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;Lcom/geocomply/workmanager/OneTimeWorkRequest;)Lcom/geocomply/workmanager/WorkContinuation;", "")]
        public unsafe WorkContinuation BeginUniqueWork(string uniqueWorkName, ExistingWorkPolicy existingWorkPolicy, OneTimeWorkRequest work)
        {
            const string __id = "beginUniqueWork.(Ljava/lang/String;Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;Lcom/geocomply/workmanager/OneTimeWorkRequest;)Lcom/geocomply/workmanager/WorkContinuation;";
            // The Java string is created before the try, so if creation throws there is no
            // reference to free. Once created, the finally always deletes it, even when the Java
            // call throws.
            IntPtr native_uniqueWorkName = JNIEnv.NewString(uniqueWorkName);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_uniqueWorkName);
                __args[1] = new JniArgumentValue(existingWorkPolicy == null ? IntPtr.Zero : existingWorkPolicy.Handle);
                __args[2] = new JniArgumentValue(work == null ? IntPtr.Zero : work.Handle);
                // The returned WorkContinuation arrives as a local reference, and TransferLocalRef
                // gives it to the new wrapper.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return GetObject<WorkContinuation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Frees the string's local reference so repeated calls on one thread do not fill
                // that thread's JNI local reference table. The KeepAlive calls stop the argument
                // wrappers from being finalized while Java still uses their handles.
                JNIEnv.DeleteLocalRef(native_uniqueWorkName);
                GC.KeepAlive(existingWorkPolicy);
                GC.KeepAlive(work);
            }
        }

        /// <summary>
        /// Builds the callback for the list form of beginUniqueWork on first request and reuses it
        /// afterwards. The delegate type's name gives the native shape: two pointers plus three
        /// reference arguments, returning a reference.
        /// </summary>
        static Delegate GetBeginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_Handler()
        {
            if (cb_beginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_ == null)
                cb_beginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLL_L(n_BeginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_));
            return cb_beginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_;
        }

        /// <summary>
        /// Entry point Java reaches when a managed subclass overrides the list form of
        /// BeginUniqueWork. For example, a Java call with a name, a policy and a two-item list
        /// turns each raw handle into a managed object and calls the override. Every handle is
        /// wrapped with DoNotTransfer because the caller still owns those references.
        /// </summary>
        static IntPtr n_BeginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            var __this = GetObject<WorkManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            var p1 = GetObject<ExistingWorkPolicy>(native_p1, JniHandleOwnership.DoNotTransfer);
            // Gives the override the Java list as a managed IList<OneTimeWorkRequest>.
            var p2 = JavaList<OneTimeWorkRequest>.FromJniHandle(native_p2, JniHandleOwnership.DoNotTransfer);
            // The override's result is handed back to Java as a new local reference, which Java
            // then owns.
            return JNIEnv.ToLocalJniHandle(__this.BeginUniqueWork(p0, p1, p2));
        }

        /// <summary>
        /// Abstract list form of beginWith, overridable from managed code through the named handler
        /// getter.
        /// </summary>
        [Register("beginWith", "(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "GetBeginWith_Ljava_util_List_Handler")]
        public abstract WorkContinuation BeginWith(IList<OneTimeWorkRequest> p0);

        /// <summary>
        /// Single-request form, invoked nonvirtually on the Java class with a null request passed
        /// as a null reference.
        /// </summary>
        [Register("beginWith", "(Lcom/geocomply/workmanager/OneTimeWorkRequest;)Lcom/geocomply/workmanager/WorkContinuation;", "")]
        public unsafe WorkContinuation BeginWith(OneTimeWorkRequest work)
        {
            const string __id = "beginWith.(Lcom/geocomply/workmanager/OneTimeWorkRequest;)Lcom/geocomply/workmanager/WorkContinuation;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(work == null ? IntPtr.Zero : work.Handle);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return GetObject<WorkContinuation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(work);
            }
        }

        /// <summary>
        /// Lazily creates and caches the callback for the list form of beginWith.
        /// </summary>
        static Delegate GetBeginWith_Ljava_util_List_Handler()
        {
            if (cb_beginWith_Ljava_util_List_ == null)
                cb_beginWith_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_BeginWith_Ljava_util_List_));
            return cb_beginWith_Ljava_util_List_;
        }

        /// <summary>
        /// Java-to-managed entry for BeginWith: wraps the instance and list without taking
        /// ownership, then returns the override's result as a fresh local reference.
        /// </summary>
        static IntPtr n_BeginWith_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetObject<WorkManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JavaList<OneTimeWorkRequest>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.BeginWith(p0));
        }

        /// <summary>
        /// Abstract; takes no arguments, so its native entry point below needs only the environment
        /// and instance pointers.
        /// </summary>
        [Register("cancelAllWork", "()V", "GetCancelAllWorkHandler")]
        public abstract void CancelAllWork();

        /// <summary>
        /// Lazily creates and caches the callback for cancelAllWork.
        /// </summary>
        static Delegate GetCancelAllWorkHandler()
        {
            if (cb_cancelAllWork == null)
                cb_cancelAllWork = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_CancelAllWork));
            return cb_cancelAllWork;
        }

        /// <summary>
        /// Finds the managed wrapper for the calling Java object and runs its CancelAllWork
        /// override.
        /// </summary>
        static void n_CancelAllWork(IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<WorkManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CancelAllWork();
        }

        /// <summary>
        /// Abstract cancel by tag; the tag crosses JNI as a Java string.
        /// </summary>
        [Register("cancelAllWorkByTag", "(Ljava/lang/String;)V", "GetCancelAllWorkByTag_Ljava_lang_String_Handler")]
        public abstract void CancelAllWorkByTag(string p0);

        /// <summary>
        /// Lazily creates and caches the callback for cancelAllWorkByTag.
        /// </summary>
        static Delegate GetCancelAllWorkByTag_Ljava_lang_String_Handler()
        {
            if (cb_cancelAllWorkByTag_Ljava_lang_String_ == null)
                cb_cancelAllWorkByTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_CancelAllWorkByTag_Ljava_lang_String_));
            return cb_cancelAllWorkByTag_Ljava_lang_String_;
        }

        /// <summary>
        /// Copies the Java tag string into a managed string without taking over its reference, then
        /// calls the override.
        /// </summary>
        static void n_CancelAllWorkByTag_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetObject<WorkManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CancelAllWorkByTag(p0);
        }

        /// <summary>
        /// Abstract cancel by unique work name; the name crosses JNI as a Java string.
        /// </summary>
        [Register("cancelUniqueWork", "(Ljava/lang/String;)V", "GetCancelUniqueWork_Ljava_lang_String_Handler")]
        public abstract void CancelUniqueWork(string p0);

        /// <summary>
        /// Lazily creates and caches the callback for cancelUniqueWork.
        /// </summary>
        static Delegate GetCancelUniqueWork_Ljava_lang_String_Handler()
        {
            if (cb_cancelUniqueWork_Ljava_lang_String_ == null)
                cb_cancelUniqueWork_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_CancelUniqueWork_Ljava_lang_String_));
            return cb_cancelUniqueWork_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the name argument the same way as the tag entry above, then calls the override.
        /// </summary>
        static void n_CancelUniqueWork_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetObject<WorkManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CancelUniqueWork(p0);
        }

        /// <summary>
        /// Abstract cancel by id; the id is a java.util.UUID wrapper, not a .NET Guid.
        /// </summary>
        [Register("cancelWorkById", "(Ljava/util/UUID;)V", "GetCancelWorkById_Ljava_util_UUID_Handler")]
        public abstract void CancelWorkById(UUID p0);

        /// <summary>
        /// Lazily creates and caches the callback for cancelWorkById.
        /// </summary>
        static Delegate GetCancelWorkById_Ljava_util_UUID_Handler()
        {
            if (cb_cancelWorkById_Ljava_util_UUID_ == null)
                cb_cancelWorkById_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_CancelWorkById_Ljava_util_UUID_));
            return cb_cancelWorkById_Ljava_util_UUID_;
        }

        /// <summary>
        /// Wraps the Java UUID without taking ownership and passes it to the override.
        /// </summary>
        static void n_CancelWorkById_Ljava_util_UUID_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetObject<WorkManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = GetObject<UUID>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CancelWorkById(p0);
        }

        /// <summary>
        /// Abstract list form of enqueue; unlike the beginUniqueWork and beginWith list forms, its
        /// elements are WorkRequest rather than OneTimeWorkRequest.
        /// </summary>
        [Register("enqueue", "(Ljava/util/List;)V", "GetEnqueue_Ljava_util_List_Handler")]
        public abstract void Enqueue(IList<WorkRequest> p0);

        /// <summary>
        /// Single-request form of enqueue, invoked nonvirtually with no return value.
        /// </summary>
        [Register("enqueue", "(Lcom/geocomply/workmanager/WorkRequest;)V", "")]
        public unsafe void Enqueue(WorkRequest workRequest)
        {
            const string __id = "enqueue.(Lcom/geocomply/workmanager/WorkRequest;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(workRequest == null ? IntPtr.Zero : workRequest.Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Keeps the request wrapper alive until Java returns, because only its raw handle
                // was passed in.
                GC.KeepAlive(workRequest);
            }
        }

        /// <summary>
        /// Lazily creates and caches the callback for the list form of enqueue.
        /// </summary>
        static Delegate GetEnqueue_Ljava_util_List_Handler()
        {
            if (cb_enqueue_Ljava_util_List_ == null)
                cb_enqueue_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_Enqueue_Ljava_util_List_));
            return cb_enqueue_Ljava_util_List_;
        }

        /// <summary>
        /// Wraps the incoming Java list as IList&lt;WorkRequest&gt; and passes it to the managed
        /// Enqueue override.
        /// </summary>
        static void n_Enqueue_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetObject<WorkManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JavaList<WorkRequest>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Enqueue(p0);
        }
    }

    /// <summary>
    /// Concrete type the runtime can use to wrap a Java object typed only as WorkManager. Each
    /// abstract member is implemented by calling the Java method on that object.
    /// </summary>
    [Register("com/geocomply/workmanager/WorkManager", DoNotGenerateAcw = true)]
    internal class WorkManagerInvoker : WorkManager
    {
        /// <summary>
        /// This class has its own lookup cache bound to WorkManagerInvoker, so ThresholdType
        /// reports the invoker rather than the abstract base.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/geocomply/workmanager/WorkManager", typeof(WorkManagerInvoker));

        /// <summary>
        /// Only a wrapping constructor exists, so an invoker always stands for a Java object that
        /// already exists.
        /// </summary>
        public WorkManagerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Both native arguments are created before the try, and the finally deletes both.
        /// InvokeAbstractObjectMethod dispatches virtually, so whatever Java implementation the
        /// object has is the one that runs.
        /// </summary>
        [Register("beginUniqueWork", "(Ljava/lang/String;Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "GetBeginUniqueWork_Ljava_lang_String_Lcom_geocomply_workmanager_datatypes_ExistingWorkPolicy_Ljava_util_List_Handler")]
        public override unsafe WorkContinuation BeginUniqueWork(string p0, ExistingWorkPolicy p1, IList<OneTimeWorkRequest> p2)
        {
            const string __id = "beginUniqueWork.(Ljava/lang/String;Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;";
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // Converts the managed list into a Java list local reference for the call; the
            // reference is freed in the finally.
            IntPtr native_p2 = JavaList<OneTimeWorkRequest>.ToLocalJniHandle(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(native_p2);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return GetObject<WorkContinuation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Converts the list to a Java local reference, calls beginWith virtually and wraps the
        /// returned continuation.
        /// </summary>
        [Register("beginWith", "(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "GetBeginWith_Ljava_util_List_Handler")]
        public override unsafe WorkContinuation BeginWith(IList<OneTimeWorkRequest> p0)
        {
            const string __id = "beginWith.(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;";
            IntPtr native_p0 = JavaList<OneTimeWorkRequest>.ToLocalJniHandle(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return GetObject<WorkContinuation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// No arguments to marshal, so null is passed for the argument array and nothing needs
        /// cleanup.
        /// </summary>
        [Register("cancelAllWork", "()V", "GetCancelAllWorkHandler")]
        public override unsafe void CancelAllWork()
        {
            const string __id = "cancelAllWork.()V";
            _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, null);
        }

        /// <summary>
        /// Only the Java string is created here, and the finally deletes it. No KeepAlive is needed
        /// because the managed string is not a Java peer.
        /// </summary>
        [Register("cancelAllWorkByTag", "(Ljava/lang/String;)V", "GetCancelAllWorkByTag_Ljava_lang_String_Handler")]
        public override unsafe void CancelAllWorkByTag(string p0)
        {
            const string __id = "cancelAllWorkByTag.(Ljava/lang/String;)V";
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Same marshalling as the tag cancel above, but for a unique work name.
        /// </summary>
        [Register("cancelUniqueWork", "(Ljava/lang/String;)V", "GetCancelUniqueWork_Ljava_lang_String_Handler")]
        public override unsafe void CancelUniqueWork(string p0)
        {
            const string __id = "cancelUniqueWork.(Ljava/lang/String;)V";
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// The UUID is already a Java peer, so its handle is passed directly with no local
        /// reference to free; KeepAlive covers the wrapper.
        /// </summary>
        [Register("cancelWorkById", "(Ljava/util/UUID;)V", "GetCancelWorkById_Ljava_util_UUID_Handler")]
        public override unsafe void CancelWorkById(UUID p0)
        {
            const string __id = "cancelWorkById.(Ljava/util/UUID;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Converts the request list to a Java list local reference and calls enqueue virtually.
        /// The finally deletes that reference and keeps the managed list alive.
        /// </summary>
        [Register("enqueue", "(Ljava/util/List;)V", "GetEnqueue_Ljava_util_List_Handler")]
        public override unsafe void Enqueue(IList<WorkRequest> p0)
        {
            const string __id = "enqueue.(Ljava/util/List;)V";
            IntPtr native_p0 = JavaList<WorkRequest>.ToLocalJniHandle(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
            }
        }
    }
}
