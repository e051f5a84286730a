/*
 * Binds an abstract Java class that chains one-time work requests, so C# can call it and subclass
 * it. Each abstract Java method has a connector. When Java calls it on an object backed by a C#
 * subclass, the runtime takes a delegate from the Get…Handler method. The matching n_ method then
 * finds the C# peer, converts handles into managed values, calls the C# override and converts the
 * result back. WorkContinuationInvoker handles the other direction: it wraps a Java object whose
 * concrete class has no managed binding and forwards each abstract member to Java. Combine and the
 * single-request Then are the only members that call Java directly from this class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']"
	[global::Android.Runtime.RegisterAttribute ("com/geocomply/workmanager/WorkContinuation", DoNotGenerateAcw=true)]
	public abstract class WorkContinuation : global::Java.Lang.Object {
		/// <summary>
		/// JNI member cache for the abstract Java class. Static and nonvirtual calls below resolve
		/// their methods through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/WorkContinuation", typeof (WorkContinuation));


		/// <summary>
		/// Raw handle of the Java class, kept in the shared member cache.
		/// </summary>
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
		/// Wraps an existing Java object without running a Java constructor.
		/// </summary>
		protected WorkContinuation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Registered for Java's no-argument constructor, which C# subclasses reach through this
		/// constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe WorkContinuation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already attached means a Java object exists, so creating another
			// would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Creates the Java object, takes ownership of its local reference, and then completes
			// the pairing. These steps must run in this order.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Each connector delegate below is created on its first request and cached in its static
		/// field for later registrations.
		/// </summary>
		static Delegate cb_getWorkInfosLiveData;
#pragma warning disable val
		static Delegate GetGetWorkInfosLiveDataHandler ()
		{
			if (cb_getWorkInfosLiveData == null)
				cb_getWorkInfosLiveData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWorkInfosLiveData);
			return cb_getWorkInfosLiveData;
		}

		static IntPtr n_GetWorkInfosLiveData (IntPtr jnienv, IntPtr native__this)
		{
			// Reads the C# WorkInfosLiveData property on the peer and returns it to Java as a new
			// local reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.WorkInfosLiveData);
		}
#pragma warning restore val

		static Delegate cb_cancelWorkContinuation;
#pragma warning disable val
		static Delegate GetCancelWorkContinuationHandler ()
		{
			if (cb_cancelWorkContinuation == null)
				cb_cancelWorkContinuation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CancelWorkContinuation);
			return cb_cancelWorkContinuation;
		}

		static bool n_CancelWorkContinuation (IntPtr jnienv, IntPtr native__this)
		{
			// A boolean result crosses JNI as a plain value, so it needs no handle conversion.
			return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CancelWorkContinuation ();
		}
#pragma warning restore val

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='combine' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.geocomply.workmanager.WorkContinuation&gt;']]"
		[global::Android.Runtime.Register ("combine", "(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "")]
		public static unsafe global::Com.Geocomply.Workmanager.WorkContinuation Combine (global::System.Collections.Generic.IList<global::Com.Geocomply.Workmanager.WorkContinuation> continuations)
		{
			const string __id = "combine.(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;";
			// Copies the managed list into a Java list and returns a local reference to it. The
			// finally block deletes that reference whether or not the call throws.
			IntPtr native_continuations = global::Android.Runtime.JavaList<global::Com.Geocomply.Workmanager.WorkContinuation>.ToLocalJniHandle (continuations);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_continuations);
				// A static call, so only the class handle from the member cache is involved and no
				// instance is needed.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Ownership of the returned local reference passes to the managed wrapper of the
				// combined continuation.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_continuations);
				// Keeps the managed list alive until the Java call has finished with its copy.
				global::System.GC.KeepAlive (continuations);
			}
		}

		static Delegate cb_enqueue;
#pragma warning disable val
		static Delegate GetEnqueueHandler ()
		{
			if (cb_enqueue == null)
				cb_enqueue = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Enqueue);
			return cb_enqueue;
		}

		static void n_Enqueue (IntPtr jnienv, IntPtr native__this)
		{
			// Has no return value, so Java gets nothing back once the C# Enqueue override has run.
			global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Enqueue ();
		}
#pragma warning restore val

		static Delegate cb_startWorkContinuation;
#pragma warning disable val
		static Delegate GetStartWorkContinuationHandler ()
		{
			if (cb_startWorkContinuation == null)
				cb_startWorkContinuation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StartWorkContinuation);
			return cb_startWorkContinuation;
		}

		static bool n_StartWorkContinuation (IntPtr jnienv, IntPtr native__this)
		{
			// Like the cancel and stop connectors, this one passes the C# boolean result straight
			// back to Java.
			return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StartWorkContinuation ();
		}
#pragma warning restore val

		static Delegate cb_stopWorkContinuation;
#pragma warning disable val
		static Delegate GetStopWorkContinuationHandler ()
		{
			if (cb_stopWorkContinuation == null)
				cb_stopWorkContinuation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StopWorkContinuation);
			return cb_stopWorkContinuation;
		}

		static bool n_StopWorkContinuation (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StopWorkContinuation ();
		}
#pragma warning restore val

		static Delegate cb_then_Ljava_util_List_;
#pragma warning disable val
		static Delegate GetThen_Ljava_util_List_Handler ()
		{
			if (cb_then_Ljava_util_List_ == null)
				cb_then_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Then_Ljava_util_List_);
			return cb_then_Ljava_util_List_;
		}

		/// <summary>
		/// Connector for the list form of then. The Java list is wrapped without taking over its
		/// reference, because the Java caller still owns it. The C# override sees the list as an
		/// IList of one-time work requests.
		/// </summary>
		static IntPtr n_Then_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Android.Runtime.JavaList<global::Com.Geocomply.Workmanager.OneTimeWorkRequest>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The resulting continuation returns to Java as a new local reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Then (p0));
		}
#pragma warning restore val

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='then' and count(parameter)=1 and parameter[1][@type='com.geocomply.workmanager.OneTimeWorkRequest']]"
		[global::Android.Runtime.Register ("then", "(Lcom/geocomply/workmanager/OneTimeWorkRequest;)Lcom/geocomply/workmanager/WorkContinuation;", "")]
		public unsafe global::Com.Geocomply.Workmanager.WorkContinuation Then (global::Com.Geocomply.Workmanager.OneTimeWorkRequest work)
		{
			// This is the single-request form, not the abstract list form, and it has no
			// connector. Java's own implementation does the work.
			const string __id = "then.(Lcom/geocomply/workmanager/OneTimeWorkRequest;)Lcom/geocomply/workmanager/WorkContinuation;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null request becomes a zero handle, so Java receives null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((work == null) ? IntPtr.Zero : ((global::Java.Lang.Object) work).Handle);
				// Nonvirtual, so the Java then declared on this class always runs, even when a
				// Java subclass overrides it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the request's managed wrapper alive until Java has returned, since only
				// its raw handle was passed.
				global::System.GC.KeepAlive (work);
			}
		}

		static Delegate cb_valueOf_Ljava_util_List_;
#pragma warning disable val
		static Delegate GetValueOf_Ljava_util_List_Handler ()
		{
			if (cb_valueOf_Ljava_util_List_ == null)
				cb_valueOf_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ValueOf_Ljava_util_List_);
			return cb_valueOf_Ljava_util_List_;
		}

		static IntPtr n_ValueOf_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Connector that lets Java reach the protected C# ValueOf override, so a C# subclass
			// serves Java calls to valueOf. The incoming list is wrapped without taking ownership.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Android.Runtime.JavaList<global::Com.Geocomply.Workmanager.WorkContinuation>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ValueOf (p0));
		}
#pragma warning restore val

		/// <summary>
		/// C# subclasses supply the value that Java reads through getWorkInfosLiveData. For
		/// Java-backed objects, the invoker fetches it from Java instead.
		/// </summary>
		public abstract global::Com.Geocomply.Internal.OnCreate.ValueOf WorkInfosLiveData {
			[global::Android.Runtime.Register ("getWorkInfosLiveData", "()Lcom/geocomply/internal/onCreate$valueOf;", "GetGetWorkInfosLiveDataHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='cancelWorkContinuation' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelWorkContinuation", "()Z", "GetCancelWorkContinuationHandler")]
		public abstract bool CancelWorkContinuation ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='enqueue' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enqueue", "()V", "GetEnqueueHandler")]
		public abstract void Enqueue ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='startWorkContinuation' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startWorkContinuation", "()Z", "GetStartWorkContinuationHandler")]
		public abstract bool StartWorkContinuation ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='stopWorkContinuation' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopWorkContinuation", "()Z", "GetStopWorkContinuationHandler")]
		public abstract bool StopWorkContinuation ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='then' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.geocomply.workmanager.OneTimeWorkRequest&gt;']]"
		[global::Android.Runtime.Register ("then", "(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "GetThen_Ljava_util_List_Handler")]
		public abstract global::Com.Geocomply.Workmanager.WorkContinuation Then (global::System.Collections.Generic.IList<global::Com.Geocomply.Workmanager.OneTimeWorkRequest> p0);

		/// <summary>
		/// Protected on the C# side, yet still registered, so Java can call it on a C# subclass
		/// through its connector.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "GetValueOf_Ljava_util_List_Handler")]
		protected abstract global::Com.Geocomply.Workmanager.WorkContinuation ValueOf (global::System.Collections.Generic.IList<global::Com.Geocomply.Workmanager.WorkContinuation> p0);
	}

	/// <summary>
	/// Registered under the same Java class name, so the runtime can use it to wrap Java instances
	/// whose concrete class has no managed type. It is internal and is only built from an existing
	/// handle.
	/// </summary>
	[global::Android.Runtime.Register ("com/geocomply/workmanager/WorkContinuation", DoNotGenerateAcw=true)]
	internal class WorkContinuationInvoker : global::Com.Geocomply.Workmanager.WorkContinuation {

		public WorkContinuationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// A separate member cache keyed to the invoker type, so ManagedPeerType reports the
		/// invoker rather than the abstract class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/WorkContinuation", typeof (WorkContinuationInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='getWorkInfosLiveData' and count(parameter)=0]"
		public override unsafe global::Com.Geocomply.Internal.OnCreate.ValueOf WorkInfosLiveData {
			[global::Android.Runtime.Register ("getWorkInfosLiveData", "()Lcom/geocomply/internal/onCreate$valueOf;", "GetGetWorkInfosLiveDataHandler")]
			get {
				const string __id = "getWorkInfosLiveData.()Lcom/geocomply/internal/onCreate$valueOf;";
				try {
					// The abstract call form resolves the method on the Java object's runtime
					// class, because the abstract declaration has no body to invoke.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The returned local reference is handed to the managed wrapper, which takes
					// ownership of it.
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnCreate.ValueOf> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='cancelWorkContinuation' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelWorkContinuation", "()Z", "GetCancelWorkContinuationHandler")]
		public override unsafe bool CancelWorkContinuation ()
		{
			const string __id = "cancelWorkContinuation.()Z";
			try {
				// Returns Java's boolean result unchanged.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='enqueue' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enqueue", "()V", "GetEnqueueHandler")]
		public override unsafe void Enqueue ()
		{
			const string __id = "enqueue.()V";
			try {
				// Forwards to the runtime class's enqueue and discards nothing, since the method
				// returns void.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='startWorkContinuation' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startWorkContinuation", "()Z", "GetStartWorkContinuationHandler")]
		public override unsafe bool StartWorkContinuation ()
		{
			const string __id = "startWorkContinuation.()Z";
			try {
				// Same forwarding pattern as cancel: the abstract method is resolved on the
				// runtime class and its boolean is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='stopWorkContinuation' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopWorkContinuation", "()Z", "GetStopWorkContinuationHandler")]
		public override unsafe bool StopWorkContinuation ()
		{
			const string __id = "stopWorkContinuation.()Z";
			try {
				// The boolean from Java's stopWorkContinuation is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='then' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.geocomply.workmanager.OneTimeWorkRequest&gt;']]"
		[global::Android.Runtime.Register ("then", "(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "GetThen_Ljava_util_List_Handler")]
		public override unsafe global::Com.Geocomply.Workmanager.WorkContinuation Then (global::System.Collections.Generic.IList<global::Com.Geocomply.Workmanager.OneTimeWorkRequest> p0)
		{
			const string __id = "then.(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;";
			// Copies the managed request list into a Java list for the call, and the copy's local
			// reference is deleted in the finally block.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Geocomply.Workmanager.OneTimeWorkRequest>.ToLocalJniHandle (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Dispatches through the object's runtime class to the list form of then.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deletes the temporary list reference even when the call throws, then keeps the
				// managed list alive until this point.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkContinuation']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.geocomply.workmanager.WorkContinuation&gt;']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;", "GetValueOf_Ljava_util_List_Handler")]
		protected override unsafe global::Com.Geocomply.Workmanager.WorkContinuation ValueOf (global::System.Collections.Generic.IList<global::Com.Geocomply.Workmanager.WorkContinuation> p0)
		{
			const string __id = "valueOf.(Ljava/util/List;)Lcom/geocomply/workmanager/WorkContinuation;";
			// Same list conversion as Then. The protected method still reaches Java through the
			// runtime class's valueOf.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Geocomply.Workmanager.WorkContinuation>.ToLocalJniHandle (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.WorkContinuation> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Releases the temporary Java list and keeps the managed source list alive until
				// the Java call has returned.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
