/*
 * Exposes the abstract Java class com/geocomply/internal/onGeolocationCancellationFinished to
 * managed code: its static fields, a no-argument constructor, and methods named BuildConfig,
 * CancelReason, valueOf and values. Each method has two directions: the managed method calls the
 * Java one through the shared _members table, and a static n_ callback, registered through the
 * handler method named in its Register attribute, lets Java call a managed override. The abstract
 * getCode getter has no managed body here, so managed subclasses must supply Code.
 * OnGeolocationCancellationFinishedInvoker is the concrete type the runtime uses for a Java
 * instance that has no managed subclass, and it implements Code by calling Java.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;


namespace Com.Geocomply.Internal {
	[global::Android.Runtime.Register ("com/geocomply/internal/onGeolocationCancellationFinished", DoNotGenerateAcw=true)]
	public abstract class OnGeolocationCancellationFinished : global::Java.Lang.Object {
		static Delegate cb_getCode;
#pragma warning disable 0169
		/// <summary>
		/// Builds the JNI-callable delegate once and caches it in cb_getCode for later
		/// registrations.
		/// </summary>
		static Delegate GetGetCodeHandler ()
		{
			if (cb_getCode == null)
				cb_getCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCode);
			return cb_getCode;
		}

		static int n_GetCode (IntPtr jnienv, IntPtr native__this)
		{
			// The JNI caller owns native__this, so DoNotTransfer leaves that reference alone while
			// finding or creating the managed peer.
			global::Com.Geocomply.Internal.OnGeolocationCancellationFinished __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationCancellationFinished> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Code;
		}
#pragma warning restore 0169

		/// <summary>
		/// Subclasses must implement this getter; Java calls to getCode on a managed subclass
		/// arrive through n_GetCode.
		/// </summary>
		protected abstract int Code {
			[Register ("getCode", "()I", "GetGetCodeHandler")]
			get;
		}

		[Register ("getCode")]
		public static IList<byte> GetCode { get {
				// "[B" is the JNI code for a byte array; each read fetches the static field again,
				// and TransferLocalRef hands the returned local reference to FromJniHandle.
				return JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("getCode.[B").Handle, JniHandleOwnership.TransferLocalRef);
			} }


		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/field[@name='put']"
		[Register ("put")]
		public static int Put {
			get {
				// Only a getter exists, so this static int can be read but not set from managed
				// code.
				return _members.StaticFields.GetInt32Value ("put.I");
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/onGeolocationCancellationFinished", typeof (OnGeolocationCancellationFinished));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get {return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get {return _members.ManagedPeerType; }
		}

		protected OnGeolocationCancellationFinished (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe OnGeolocationCancellationFinished ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the peer is being built around an existing Java object, so
			// the Java constructor is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// A null argument buffer matches the "()V" signature, which takes no parameters.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static Delegate cb_BuildConfig_Landroid_os_Handler_I;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on BuildConfig names this handler, and the delegate is created
		/// only on first use.
		/// </summary>
		static Delegate GetBuildConfig_Landroid_os_Handler_IHandler ()
		{
			if (cb_BuildConfig_Landroid_os_Handler_I == null)
				cb_BuildConfig_Landroid_os_Handler_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_BuildConfig_Landroid_os_Handler_I);
			return cb_BuildConfig_Landroid_os_Handler_I;
		}

		static void n_BuildConfig_Landroid_os_Handler_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Geocomply.Internal.OnGeolocationCancellationFinished __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationCancellationFinished> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Handler argument is wrapped without taking ownership, because its reference
			// belongs to the JNI call frame.
			global::Android.OS.Handler p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BuildConfig (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/method[@name='BuildConfig' and count(parameter)=2 and parameter[1][@type='android.os.Handler'] and parameter[2][@type='int']]"
		[Register ("BuildConfig", "(Landroid/os/Handler;I)V", "GetBuildConfig_Landroid_os_Handler_IHandler")]
		public unsafe virtual void BuildConfig (global::Android.OS.Handler p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null Handler is passed as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue (((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("BuildConfig.(Landroid/os/Handler;I)V", this, __args);
			} finally {
				// Keeps p0 reachable until the Java call returns, since only its raw handle is in
				// the buffer.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_CancelReason;
#pragma warning disable 0169
		static Delegate GetCancelReasonHandler ()
		{
			if (cb_CancelReason == null)
				cb_CancelReason = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CancelReason);
			return cb_CancelReason;
		}

		static IntPtr n_CancelReason (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Geocomply.Internal.OnGeolocationCancellationFinished __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationCancellationFinished> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is turned into a new Java string, and that local reference is
			// what the native method returns to Java.
			return JNIEnv.NewString (__this.CancelReason ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/method[@name='CancelReason' and count(parameter)=0]"
		[Register ("CancelReason", "()Ljava/lang/String;", "GetCancelReasonHandler")]
		protected virtual unsafe string CancelReason ()
		{
			const string __id = "CancelReason.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes GetString release the result's local reference after
				// copying it into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_CancelReason_I;
#pragma warning disable 0169
		static Delegate GetCancelReason_IHandler ()
		{
			if (cb_CancelReason_I == null)
				cb_CancelReason_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_CancelReason_I);
			return cb_CancelReason_I;
		}

		static void n_CancelReason_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Geocomply.Internal.OnGeolocationCancellationFinished __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationCancellationFinished> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Sends the int overload's Java call to the managed override of CancelReason(int).
			__this.CancelReason (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/method[@name='CancelReason' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("CancelReason", "(I)V", "GetCancelReason_IHandler")]
		public unsafe virtual void CancelReason (int p0)
		{
			// The "(I)V" signature picks the int overload among the three Java methods named
			// CancelReason.
			const string __id = "CancelReason.(I)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_CancelReason_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetCancelReason_Ljava_lang_String_IHandler ()
		{
			if (cb_CancelReason_Ljava_lang_String_I == null)
				cb_CancelReason_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_CancelReason_Ljava_lang_String_I);
			return cb_CancelReason_Ljava_lang_String_I;
		}

		static void n_CancelReason_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Geocomply.Internal.OnGeolocationCancellationFinished __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationCancellationFinished> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string argument is read into a managed string without deleting its
			// reference, which the JNI caller still owns.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CancelReason (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/method[@name='CancelReason' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("CancelReason", "(Ljava/lang/String;I)V", "GetCancelReason_Ljava_lang_String_IHandler")]
		public unsafe virtual void CancelReason (string p0, int p1)
		{
			// NewString creates a local reference that the finally block deletes whether or not
			// the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("CancelReason.(Ljava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_valueOf;
#pragma warning disable 0169
		static Delegate GetValueOfHandler ()
		{
			if (cb_valueOf == null)
				cb_valueOf = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ValueOf);
			return cb_valueOf;
		}

		static void n_ValueOf (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Geocomply.Internal.OnGeolocationCancellationFinished __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationCancellationFinished> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ValueOf() is protected, but this static callback sits inside the class, so it can
			// still call the override.
			__this.ValueOf ();
		}
#pragma warning restore 0169

		static Delegate cb_valueOf_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetValueOf_Ljava_lang_String_Handler ()
		{
			if (cb_valueOf_Ljava_lang_String_ == null)
				cb_valueOf_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ValueOf_Ljava_lang_String_);
			return cb_valueOf_Ljava_lang_String_;
		}

		static void n_ValueOf_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Geocomply.Internal.OnGeolocationCancellationFinished __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationCancellationFinished> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ValueOf (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/method[@name='valueOf' and count(parameter)=0]"
		[Register ("valueOf", "()V", "GetValueOfHandler")]
		protected virtual unsafe void ValueOf ()
		{
			// This ID names the parameterless overload; the string overload uses
			// "valueOf.(Ljava/lang/String;)V".
			const string __id = "valueOf.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)V", "GetValueOf_Ljava_lang_String_Handler")]
		public unsafe virtual void ValueOf (string p0)
		{
			// The temporary Java string is deleted in the finally block below, after the call no
			// longer needs it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("valueOf.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_values;
#pragma warning disable 0169
		static Delegate GetValuesHandler ()
		{
			if (cb_values == null)
				cb_values = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Values);
			return cb_values;
		}

		static void n_Values (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Geocomply.Internal.OnGeolocationCancellationFinished __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationCancellationFinished> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The peer is resolved as for the other callbacks, then the managed Values override
			// runs.
			__this.Values ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()V", "GetValuesHandler")]
		public unsafe virtual void Values ()
		{
			const string __id = "values.()V";
			try {
				// A null buffer matches the "()V" signature, which takes no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}
	}

	[global::Android.Runtime.Register ("com/geocomply/internal/onGeolocationCancellationFinished", DoNotGenerateAcw=true)]
	internal class OnGeolocationCancellationFinishedInvoker : OnGeolocationCancellationFinished {

		public OnGeolocationCancellationFinishedInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// The invoker keeps its own table keyed on the same Java class, so its threshold type is
		/// the invoker type rather than the abstract base.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/onGeolocationCancellationFinished", typeof (OnGeolocationCancellationFinishedInvoker));


		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		protected override global::System.Type ThresholdType {
			get {return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onGeolocationCancellationFinished']/method[@name='getCode' and count(parameter)=0]"
		protected override unsafe int Code {
			[Register ("getCode", "()I", "GetGetCodeHandler")]
			get {
				const string __id = "getCode.()I";

				// The abstract call always uses virtual dispatch, because a Java abstract method
				// has no base body to call non-virtually.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

	}
}
