/*
 * Lets managed code call a Java object that implements BaseFinalStageWorker, and lets Java call
 * back into a managed IBaseFinalStageWorker. Outgoing calls look up each method ID once per
 * wrapper, resolved against the object's own runtime class, and then invoke it with ordinary JNI
 * virtual dispatch. That class is held as a global reference from construction until Dispose.
 * Incoming calls from Java arrive at the static n_ methods, which find the managed object for the
 * Java this and return its result as a new local reference. Each of the three methods returns an
 * executor object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal
{
	[global::Android.Runtime.Register ("com/geocomply/internal/BaseFinalStageWorker", DoNotGenerateAcw=true)]
	internal class IBaseFinalStageWorkerInvoker : global::Java.Lang.Object, IBaseFinalStageWorker {
		/// <summary>
		/// This lookup table is tied to the interface class; java_class_ref from it is used only by
		/// Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/BaseFinalStageWorker", typeof (IBaseFinalStageWorkerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the wrapped object's concrete class held in class_ref, not the interface
			// class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. The constructor sets it, and
		/// Dispose deletes it and sets it back to zero.
		/// </summary>
		IntPtr class_ref;

		public static new IBaseFinalStageWorker? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBaseFinalStageWorker> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle. A Java object that does not implement
		/// the interface is rejected with an InvalidCastException naming its class, and no wrapper
		/// is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{(global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle))}' to type 'com.geocomply.internal.BaseFinalStageWorker'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose skips the delete and does not free
			// the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBaseFinalStageWorkerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is copied to a global one so it
			// outlives this call; the local one is then deleted.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached in a static field so the delegate for calls from Java is built once and stays
		/// reachable while Java may still call it.
		/// </summary>
		static Delegate? cb_BuildConfig;
#pragma warning disable 0169
		static Delegate GetBuildConfigHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_BuildConfig in a form that can be invoked
			// from Java.
			if (cb_BuildConfig == null)
				cb_BuildConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_BuildConfig);
			return cb_BuildConfig;
		}

		static IntPtr n_BuildConfig (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI caller owns native__this, so the wrapper must
			// not release it.
			var __this = global::Java.Lang.Object.GetObject<Com.Geocomply.Internal.IBaseFinalStageWorker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result goes back to Java as a new local reference; a null result becomes
			// a Java null.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.BuildConfig ());
		}
#pragma warning restore 0169

		IntPtr id_BuildConfig;
		public unsafe global::Java.Util.Concurrent.IExecutorService? BuildConfig ()
		{
			// The method ID is resolved against class_ref on first use and reused for later calls
			// on this wrapper.
			if (id_BuildConfig == IntPtr.Zero)
				id_BuildConfig = JNIEnv.GetMethodID (class_ref, "BuildConfig", "()Ljava/util/concurrent/ExecutorService;");
			// The returned local reference is taken over and wrapped as IExecutorService; a Java
			// null gives null.
			return global::Java.Lang.Object.GetObject<Java.Util.Concurrent.IExecutorService> (JNIEnv.CallObjectMethod (Handle, id_BuildConfig), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_CancelReason;
#pragma warning disable 0169
		static Delegate GetCancelReasonHandler ()
		{
			if (cb_CancelReason == null)
				cb_CancelReason = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CancelReason);
			return cb_CancelReason;
		}

		static IntPtr n_CancelReason (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Geocomply.Internal.IBaseFinalStageWorker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.CancelReason ());
		}
#pragma warning restore 0169

		IntPtr id_CancelReason;
		public unsafe global::Java.Util.Concurrent.IExecutorService? CancelReason ()
		{
			// The same lazy lookup; the descriptor must match a Java CancelReason method with no
			// parameters that returns ExecutorService.
			if (id_CancelReason == IntPtr.Zero)
				id_CancelReason = JNIEnv.GetMethodID (class_ref, "CancelReason", "()Ljava/util/concurrent/ExecutorService;");
			return global::Java.Lang.Object.GetObject<Java.Util.Concurrent.IExecutorService> (JNIEnv.CallObjectMethod (Handle, id_CancelReason), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_values;
#pragma warning disable 0169
		static Delegate GetValuesHandler ()
		{
			if (cb_values == null)
				cb_values = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Values);
			return cb_values;
		}

		static IntPtr n_Values (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Geocomply.Internal.IBaseFinalStageWorker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Values ());
		}
#pragma warning restore 0169

		IntPtr id_values;
		public unsafe global::Java.Util.Concurrent.IExecutor? Values ()
		{
			// values() returns a plain Executor, not an ExecutorService, so its descriptor and
			// wrapper type differ from the other two methods.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetMethodID (class_ref, "values", "()Ljava/util/concurrent/Executor;");
			return global::Java.Lang.Object.GetObject<Java.Util.Concurrent.IExecutor> (JNIEnv.CallObjectMethod (Handle, id_values), JniHandleOwnership.TransferLocalRef);
		}
	}
}
