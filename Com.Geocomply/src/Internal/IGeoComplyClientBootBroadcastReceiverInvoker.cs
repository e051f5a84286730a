/*
 * Bridges one void Java interface method, values(HttpURLConnection, ILogger), in both directions.
 * The constructor checks that the Java object implements the interface, then keeps a global
 * reference to its runtime class for method lookups until Dispose releases it. Outgoing calls look
 * up the method ID once per wrapper and pass both objects as raw handles. Incoming calls from Java
 * wrap the three handles without taking them over and call the managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal
{
	/// <summary>
	/// Wraps any Java object implementing GeoComplyClientBootBroadcastReceiver, for use through the
	/// managed interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/geocomply/internal/GeoComplyClientBootBroadcastReceiver", DoNotGenerateAcw=true)]
	internal class IGeoComplyClientBootBroadcastReceiverInvoker : global::Java.Lang.Object, IGeoComplyClientBootBroadcastReceiver {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/GeoComplyClientBootBroadcastReceiver", typeof (IGeoComplyClientBootBroadcastReceiverInvoker));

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
			// Gives the base class the object's concrete class from class_ref, not the interface
			// class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static new IGeoComplyClientBootBroadcastReceiver? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGeoComplyClientBootBroadcastReceiver> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose Java object does not implement the interface, before the base
			// constructor takes ownership.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{(global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle))}' to type 'com.geocomply.internal.GeoComplyClientBootBroadcastReceiver'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose does not delete the same global
			// reference again.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IGeoComplyClientBootBroadcastReceiverInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is copied to a global one so it outlives the constructor,
			// then deleted.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for calls from Java. It is an Action with four pointers (JNI
		/// environment, this, and the two arguments) because the Java method returns void.
		/// </summary>
		static Delegate? cb_values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_;
#pragma warning disable 0169
		static Delegate GetValues_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_Handler ()
		{
			if (cb_values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_ == null)
				cb_values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_);
			return cb_values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_;
		}

		static void n_Values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Geocomply.Internal.IGeoComplyClientBootBroadcastReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument references belong to the JNI call, so they are wrapped with
			// DoNotTransfer and not released here.
			var p0 = global::Java.Lang.Object.GetObject<Java.Net.HttpURLConnection> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var p1 = global::Java.Lang.Object.GetObject<Com.Geocomply.Interfaces.ILogger> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Nothing is returned to Java; any result of the work stays inside the managed
			// implementation.
			__this.Values (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_;
		public unsafe void Values (global::Java.Net.HttpURLConnection? p0, global::Com.Geocomply.Interfaces.ILogger? p1)
		{
			// The method ID is looked up once against class_ref, using the full descriptor with
			// both parameter types.
			if (id_values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_ == IntPtr.Zero)
				id_values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_ = JNIEnv.GetMethodID (class_ref, "values", "(Ljava/net/HttpURLConnection;Lcom/geocomply/interfaces/ILogger;)V");
			// Arguments go in a JValue array in descriptor order; a null argument becomes a zero
			// handle, which is a Java null.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// CallVoidMethod dispatches virtually on the Java object, so a Java subclass's
			// override of values runs.
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_values_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_, __args);
		}
	}
}
