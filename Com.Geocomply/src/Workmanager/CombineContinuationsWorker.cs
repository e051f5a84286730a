/*
 * Lets C# code call and subclass a Java worker class whose unit of work is DoWork. A C# call to
 * DoWork goes through the static JNI member table to the Java method. When Java calls doWork on an
 * object backed by a C# subclass, the runtime gets a delegate from GetDoWorkHandler, enters
 * n_DoWork and reaches the C# override. One constructor wraps an existing Java object. The other
 * creates a new Java object from a context and worker parameters.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='CombineContinuationsWorker']"
	[global::Android.Runtime.RegisterAttribute ("com/geocomply/workmanager/CombineContinuationsWorker", DoNotGenerateAcw=true)]
	public class CombineContinuationsWorker : global::Com.Geocomply.Workmanager.Worker {
		/// <summary>
		/// JNI member cache for this Java class. Every handle and method call in this type uses it,
		/// so the name must match the Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/CombineContinuationsWorker", typeof (CombineContinuationsWorker));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java worker that already exists, and no Java constructor
		/// runs.
		/// </summary>
		protected CombineContinuationsWorker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/geocomply/workmanager/datatypes/WorkerParameters;)V", "")]
		public unsafe CombineContinuationsWorker (global::Android.Content.Context context, global::Com.Geocomply.Workmanager.Datatypes.WorkerParameters workerParams) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, no second Java worker is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Stack-allocated buffer for the two constructor arguments. A null argument
				// becomes a zero handle, so Java receives null instead of the call failing here.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((workerParams == null) ? IntPtr.Zero : ((global::Java.Lang.Object) workerParams).Handle);
				const string __id = "(Landroid/content/Context;Lcom/geocomply/workmanager/datatypes/WorkerParameters;)V";
				// Creates the Java object, adopts its local reference as this wrapper's handle,
				// then completes the managed–Java link. These steps must run in this order.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only raw handles went into the argument buffer, so the managed arguments are
				// kept alive until the Java constructor has returned. Otherwise a collection could
				// release a handle while Java is still using it.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (workerParams);
			}
		}

		/// <summary>
		/// Built once by GetDoWorkHandler and then reused each time the runtime registers the
		/// native doWork method.
		/// </summary>
		static Delegate cb_doWork;
#pragma warning disable val
		static IntPtr n_DoWork (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer for the Java object without taking over its reference, then
			// runs DoWork. The result goes back as a new local reference, which the Java caller
			// receives.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.CombineContinuationsWorker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.DoWork ());
		}
#pragma warning restore val

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='CombineContinuationsWorker']/method[@name='doWork' and count(parameter)=0]"
		[global::Android.Runtime.Register ("doWork", "()Lcom/geocomply/workmanager/Worker$Result;", "GetDoWorkHandler")]
		public override unsafe global::Com.Geocomply.Workmanager.Worker.Result DoWork ()
		{
			const string __id = "doWork.()Lcom/geocomply/workmanager/Worker$Result;";
			try {
				// Virtual dispatch, so an override of doWork in a Java subclass runs. A C#
				// subclass that overrides DoWork never reaches this body.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Ownership of the returned local reference passes to the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Worker.Result> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate GetDoWorkHandler ()
		{
			// Created lazily on the first request.
			if (cb_doWork == null)
				cb_doWork = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DoWork);
			return cb_doWork;
		}

	}
}
