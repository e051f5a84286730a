/*
 * Lets managed code create and drive a Java worker object through JNI. The constructor builds the
 * Java object, and DoWork calls the Java doWork method. When Java calls doWork on an instance, the
 * call is routed through GetDoWorkHandler and n_DoWork to the managed DoWork. Every property and
 * call resolves the Java class through the shared static _members.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Geocomply.Provider.Carbon.Implworker.Worker
{
    [Register("com/geocomply/provider/carbon/implworker/worker/CreateCarbonGeoPackageWorker", DoNotGenerateAcw = true)]
    public class CreateCarbonGeoPackageWorker : global::Com.Geocomply.Workmanager.Worker
    {
        /// <summary>
        /// Per-class JNI member cache keyed by the Java class name; class_ref, ThresholdClass and
        /// both method calls resolve through it.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/geocomply/provider/carbon/implworker/worker/CreateCarbonGeoPackageWorker", typeof(CreateCarbonGeoPackageWorker));

        /// <summary>
        /// Delegate built on first request to GetDoWorkHandler and returned on later requests.
        /// </summary>
        private static Delegate? cb_doWork;

        internal static nint class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override nint ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object handle; transfer decides whether this wrapper takes over
        /// that reference.
        /// </summary>
        protected CreateCarbonGeoPackageWorker(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Landroid/content/Context;Lcom/geocomply/workmanager/datatypes/WorkerParameters;)V", "")]
        public unsafe CreateCarbonGeoPackageWorker(Android.Content.Context context, global::Com.Geocomply.Workmanager.Datatypes.WorkerParameters workerParams) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Landroid/content/Context;Lcom/geocomply/workmanager/datatypes/WorkerParameters;)V";

            // A non-zero handle means a Java object is already bound to this wrapper, so no new
            // one is created.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // A null argument is passed to Java as a null reference.
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : ((Java.Lang.Object)context).Handle);
                args[1] = new JniArgumentValue(workerParams == null ? IntPtr.Zero : workerParams.Handle);
                // StartCreateInstance allocates the Java object, SetHandle binds it to this
                // wrapper and takes the local reference, then FinishCreateInstance runs the Java
                // constructor with the same arguments.
                var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Keeps the argument wrappers reachable until the JNI calls finish, so their
                // handles stay valid.
                GC.KeepAlive(context);
                GC.KeepAlive(workerParams);
            }
        }

        private static Delegate GetDoWorkHandler()
        {
            if (cb_doWork == null)
                cb_doWork = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_DoWork));
            return cb_doWork;
        }

        private static nint n_DoWork(nint jnienv, nint native__this)
        {
            // Finds or creates the managed wrapper for the Java receiver without taking ownership
            // of its reference.
            var worker = Java.Lang.Object.GetObject<CreateCarbonGeoPackageWorker>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed result is returned to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle(worker.DoWork());
        }

        [Register("doWork", "()Lcom/geocomply/workmanager/Worker$Result;", "GetDoWorkHandler")]
        public override unsafe global::Com.Geocomply.Workmanager.Worker.Result? DoWork()
        {
            const string id = "doWork.()Lcom/geocomply/workmanager/Worker$Result;";
            // Virtual call with no arguments, so an override of doWork on the Java object runs.
            var result = _members.InstanceMethods.InvokeVirtualObjectMethod(id, this, null);
            // Wraps the returned reference and takes ownership of that local reference.
            return Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Worker.Result>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
