/*
 * Lets managed code read and write the instance fields of the Java class
 * com/geocomply/internal/onGeolocationAvailable, create instances of it, and call its BuildConfig
 * method through JNI. Each property reads or writes one Java field by name and JNI type code, and
 * each constructor builds the Java object and binds its handle to this managed peer. BuildConfig
 * calls into Java, and a static callback path lets Java reach a managed override of it. All field
 * and method lookups go through the one static _members table, so nothing works until a
 * constructor has given the object a live handle.
 */
using System;
using Android.Runtime;
using Java.Interop;



namespace Com.Geocomply.Internal {
	[global::Android.Runtime.Register ("com/geocomply/internal/onGeolocationAvailable", DoNotGenerateAcw=true)]
	public class OnGeolocationAvailable : global::Java.Lang.Object {


		[Register ("CancelReason")]
		public int CancelReason {
			get {
				// The text after the dot is the field's JNI type code; "I" selects a 32-bit int
				// field, so the name and code must match the Java field or the lookup fails at run
				// time.
				return _members.InstanceFields.GetInt32Value ("CancelReason.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("CancelReason.I", this, value);
			}
		}

		[Register ("ClientDeviceConfigListenerNotFoundException")]
		public global::Java.Lang.Object ClientDeviceConfigListenerNotFoundException {
			get {
				// GetObjectValue yields a local reference; TransferLocalRef gives it to GetObject,
				// which takes ownership and releases it, so repeated reads do not pile up local
				// references.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceFields.GetObjectValue ("ClientDeviceConfigListenerNotFoundException.Ljava/lang/Object;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a fresh local reference just for the store; the finally
				// block deletes it even if SetValue throws, because the Java field holds its own
				// reference once set.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("ClientDeviceConfigListenerNotFoundException.Ljava/lang/Object;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("CustomFields")]
		public global::Java.Lang.Object CustomFields {
			get {
				// Same ownership rule as ClientDeviceConfigListenerNotFoundException: the local
				// reference is handed over and released by GetObject.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceFields.GetObjectValue ("CustomFields.Ljava/lang/Object;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("CustomFields.Ljava/lang/Object;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("fromCode")]
		public float FromCode {
			get {
				// "F" is the JNI code for a 32-bit float field.
				return _members.InstanceFields.GetSingleValue ("fromCode.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("fromCode.F", this, value);
			}
		}

		[Register ("getCode")]
		public float GetCode {
			get {
				return _members.InstanceFields.GetSingleValue ("getCode.F", this);
			}
			set {
				_members.InstanceFields.SetValue ("getCode.F", this, value);
			}
		}

		[Register ("getMessage")]
		public double GetMessage {
			get {
				// "D" selects a 64-bit double field.
				return _members.InstanceFields.GetDoubleValue ("getMessage.D", this);
			}
			set {
				_members.InstanceFields.SetValue ("getMessage.D", this, value);
			}
		}

		[Register ("put")]
		public double Put {
			get {
				return _members.InstanceFields.GetDoubleValue ("put.D", this);
			}
			set {
				_members.InstanceFields.SetValue ("put.D", this, value);
			}
		}

		[Register ("valueOf")]
		public long ValueOf {
			get {
				// "J" is the JNI code for long (64-bit); "L" would instead start an object type
				// such as Ljava/lang/Object;.
				return _members.InstanceFields.GetInt64Value ("valueOf.J", this);
			}
			set {
				_members.InstanceFields.SetValue ("valueOf.J", this, value);
			}
		}

		[Register ("values")]
		public long Values {
			get {
				return _members.InstanceFields.GetInt64Value ("values.J", this);
			}
			set {
				_members.InstanceFields.SetValue ("values.J", this, value);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One table per type, keyed on the Java class name, resolves and caches the field and
		/// method IDs used by every member here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/onGeolocationAvailable", typeof (OnGeolocationAvailable));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java.Lang.Object compares these against the runtime type to choose between virtual and
		/// non-virtual Java calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get {return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; the transfer value says whether
		/// this peer takes over the given reference.
		/// </summary>
		protected OnGeolocationAvailable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/Object;)V", "")]
		public unsafe OnGeolocationAvailable (global::Java.Lang.Object p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the runtime is building this peer around a Java object that
			// already exists, so the Java constructor must not run a second time.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue (((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				// StartCreateInstance either constructs the Java object outright or, for a managed
				// subclass, only allocates it; FinishCreateInstance then runs the constructor in
				// that case, and SetHandle sits between them so the peer is bound before Java code
				// can call back into it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;)V", this, __args);
			} finally {
				// Only p0's raw handle sits in the argument buffer, so KeepAlive stops the
				// collector from finalizing p0 before the Java call finishes.
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register (".ctor", "(Ljava/lang/Object;ILjava/lang/Object;FJII)V", "")]
		public unsafe OnGeolocationAvailable (global::Java.Lang.Object p0, int p1, global::Java.Lang.Object p2, float p3, long p4, int p5, int p6)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The seven slots must follow the signature's order: Object, int, Object, float,
				// long, int, int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle));
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;ILjava/lang/Object;FJII)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;ILjava/lang/Object;FJII)V", this, __args);
			} finally {
				// Only the object arguments need KeepAlive; the primitives were copied by value
				// into the buffer.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p2);
			}
		}
		[Register (".ctor", "(Ljava/lang/Object;ILjava/lang/Object;JIILjava/lang/Object;Ljava/lang/Object;)V", "")]
		public unsafe OnGeolocationAvailable (global::Java.Lang.Object p0, int p1, global::Java.Lang.Object p2, long p3, int p4, int p5, global::Java.Lang.Object p6, global::Java.Lang.Object p7)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Eight slots in signature order: Object, int, Object, long, int, int, Object,
				// Object.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle));
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (((p6 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle));
				__args [7] = new JniArgumentValue (((p7 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p7).Handle));
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;ILjava/lang/Object;JIILjava/lang/Object;Ljava/lang/Object;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;ILjava/lang/Object;JIILjava/lang/Object;Ljava/lang/Object;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p2);
				global::System.GC.KeepAlive (p6);
				global::System.GC.KeepAlive (p7);
			}
		}

		[Register (".ctor", "(Ljava/lang/Object;Ljava/lang/Object;)V", "")]
		public unsafe OnGeolocationAvailable (global::Java.Lang.Object p0, global::Java.Lang.Object p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				__args [1] = new JniArgumentValue (((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle));
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;Ljava/lang/Object;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;Ljava/lang/Object;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		static Delegate cb_BuildConfig_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built once and cached; the Register attribute on BuildConfig names this
		/// method, so the runtime can bind Java's BuildConfig to a managed override.
		/// </summary>
		static Delegate GetBuildConfig_IHandler ()
		{
			if (cb_BuildConfig_I == null)
				cb_BuildConfig_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_BuildConfig_I);
			return cb_BuildConfig_I;
		}

		static int n_BuildConfig_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// The Java reference belongs to the JNI caller, hence DoNotTransfer; the call then
			// dispatches virtually to any managed override.
			global::Com.Geocomply.Internal.OnGeolocationAvailable __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnGeolocationAvailable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BuildConfig (p0);
		}
#pragma warning restore 0169

		[Register ("BuildConfig", "(I)I", "GetBuildConfig_IHandler")]
		public virtual unsafe int BuildConfig (int p0)
		{
			const string __id = "BuildConfig.(I)I";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// A virtual Java call is made when the object's type equals the declared type, and a
			// non-virtual one otherwise, so a managed override that calls base.BuildConfig does
			// not loop back into itself.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

	}
}
