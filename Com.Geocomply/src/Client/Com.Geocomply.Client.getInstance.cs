/*
 * Exposes a Java class to managed code over JNI. Each member forwards to the Java method whose
 * name and signature string it passes to the shared peer-member table, converting arguments and
 * results between managed and Java types. The public constructor builds a new Java object from a
 * Handler; the internal one wraps a Java reference that already exists. Method calls are
 * nonvirtual, so they always run this class's Java implementation.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client {

	/// <java-name>
	/// com/geocomply/client/getInstance
	/// </java-name>
	[global::Android.Runtime.Register ("com/geocomply/client/getInstance", DoNotGenerateAcw=true)]
	public sealed class GetInstance : global::Java.Lang.Object {
		/// <summary>
		/// Gives the same JNI class handle as ThresholdClass, both taken from the shared
		/// peer-member table.
		/// </summary>
		internal static new nint class_ref {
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
		protected override nint ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer states whether the wrapper
		/// takes ownership of javaReference.
		/// </summary>
		internal GetInstance (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This one table per type resolves the method IDs for every call below, so the class path
		/// here and the signature strings must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/client/getInstance", typeof (GetInstance));

		[global::Android.Runtime.Register (".ctor", "(Landroid/os/Handler;)V", "")]
		public unsafe GetInstance (global::Android.OS.Handler? p0) : base (
			global::System.IntPtr.Zero,
			global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, so creating another would
			// replace it.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Handler is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The handle is set between the start and finish steps so FinishCreateInstance
				// acts on this wrapper; SetHandle takes over the returned local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Handler;)V", this.GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Handler;)V", this, __args);
			} finally {
				// Only p0's raw handle went to JNI, so p0 is kept reachable until the constructor
				// call returns.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <java-name>
		/// getCode
		/// </java-name>
		public unsafe bool Code {
			[global::Android.Runtime.Register ("getCode", "()Z", "")]
			get {
				// Reads the Java getter getCode and returns its boolean result unchanged.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("getCode.()Z", this, null);
			}
		}

		[global::Android.Runtime.Register ("BuildConfig", "()V", "")]
		public unsafe void BuildConfig ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("BuildConfig.()V", this, null);
		}

		[global::Android.Runtime.Register ("CancelReason", "()Z", "")]
		public unsafe bool CancelReason ()
		{
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("CancelReason.()Z", this, null);
		}

		[global::Android.Runtime.Register ("ClientDeviceConfigListenerNotFoundException", "()V", "")]
		public unsafe void ClientDeviceConfigListenerNotFoundException ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("ClientDeviceConfigListenerNotFoundException.()V", this, null);
		}

		[global::Android.Runtime.Register ("CustomFields", "()Ljava/util/Map;", "")]
		public unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>>? CustomFields ()
		{
			const string __id = "CustomFields.()Ljava/util/Map;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// The returned Java Map is wrapped as a dictionary that owns the local reference; a
			// null Java result gives null.
			return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("valueOf", "()Z", "")]
		public unsafe bool ValueOf ()
		{
			// This overload and the next map to two Java overloads that the signature string tells
			// apart.
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("valueOf.()Z", this, null);
		}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)V", "")]
		public unsafe void ValueOf (string? p0)
		{
			// The managed string is copied into a new Java string local reference before the call.
			nint native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("valueOf.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Deleting the local reference in finally keeps it from leaking even when the Java
				// call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("values", "()I", "")]
		public unsafe int Values ()
		{
			const string __id = "values.()I";
			// The Java int result maps directly to a 32-bit int.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

	}
}
