/*
 * Exposes the Java enum class com/geocomply/client/fromCode to managed code through JNI. Each
 * static property reads one enum constant from a Java static field and wraps the returned
 * reference in a managed FromCode. The instance methods and the static getCode(int), valueOf and
 * values calls go through the same _members table, keyed by name and JNI signature strings. Calls
 * that take strings turn each argument into a Java string local reference and delete it in a
 * finally block, so it is released even when the Java call throws.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client {
	/// <summary>
	/// DoNotGenerateAcw=true binds to a Java class that already exists rather than generating a
	/// callable wrapper for it. The lowercase "fromCode" JNI name must match the class part of
	/// every field and method key below.
	/// </summary>
	[global::Android.Runtime.Register ("com/geocomply/client/fromCode", DoNotGenerateAcw=true)]
	public sealed class FromCode : global::Java.Lang.Enum {
		[global::Android.Runtime.Register ("clear")]
		public static Com.Geocomply.Client.FromCode Clear {
			get {
				// Every access does a fresh JNI static field read and nothing is cached on the
				// managed side. The key joins the Java field name and its type descriptor, as in
				// "clear.Lcom/geocomply/client/fromCode;". TransferLocalRef hands ownership of the
				// local reference to GetObject, so the caller must not delete it.
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("clear.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ClientDeviceConfigListenerNotFoundException")]
		public static Com.Geocomply.Client.FromCode ClientDeviceConfigListenerNotFoundException {
			get {
				// Follows the same pattern as Clear. Only the field name in the key changes, and
				// it must match the Java field exactly, including case.
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("ClientDeviceConfigListenerNotFoundException.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("CustomFields")]
		public static Com.Geocomply.Client.FromCode CustomFields {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("CustomFields.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DependenciesNotFoundException")]
		public static Com.Geocomply.Client.FromCode DependenciesNotFoundException {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("DependenciesNotFoundException.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DisabledBluetoothException")]
		public static Com.Geocomply.Client.FromCode DisabledBluetoothException {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("DisabledBluetoothException.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DisabledIndoorGeolocationException")]
		public static Com.Geocomply.Client.FromCode DisabledIndoorGeolocationException {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("DisabledIndoorGeolocationException.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("EncryptRequestException")]
		public static Com.Geocomply.Client.FromCode EncryptRequestException {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("EncryptRequestException.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Error")]
		public static Com.Geocomply.Client.FromCode Error {
			get {
				// The Java field is named "Error", and the key keeps that exact spelling. Renaming
				// the property is harmless, but changing the key breaks the lookup.
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("Error.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("fromCode")]
		public static Com.Geocomply.Client.FromCode FC {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("fromCode.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("GameCode")]
		public static Com.Geocomply.Client.FromCode GameCode {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("GameCode.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("get")]
		public static Com.Geocomply.Client.FromCode Get {
			get {
				// Although it is named like a method, this is a static property that returns the
				// enum constant stored in the Java static field "get". It invokes nothing.
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("get.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("getCustomFields")]
		public static Com.Geocomply.Client.FromCode GetCustomFields {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("getCustomFields.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("getGame")]
		public static Com.Geocomply.Client.FromCode GetGame {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("getGame.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("getInstance")]
		public static Com.Geocomply.Client.FromCode GetInstance {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("getInstance.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("getMessage")]
		public static Com.Geocomply.Client.FromCode GetMessage {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("getMessage.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("getUserId")]
		public static Com.Geocomply.Client.FromCode GetUserId {
			get {
				// Like the other properties, it returns an enum constant from the field
				// "getUserId" and does not fetch any user id.
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("getUserId.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("isNeedRetry")]
		public static Com.Geocomply.Client.FromCode IsNeedRetry {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("isNeedRetry.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("keySet")]
		public static Com.Geocomply.Client.FromCode KeySet {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("keySet.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("put")]
		public static Com.Geocomply.Client.FromCode Put {
			get {
				// Reads the constant in the Java static field "put", using the same ownership
				// transfer as the other constant getters.
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("put.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("remove")]
		public static Com.Geocomply.Client.FromCode Remove {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("remove.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("setData")]
		public static Com.Geocomply.Client.FromCode SetData {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("setData.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("setUserId")]
		public static Com.Geocomply.Client.FromCode SetUserId {
			get {
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("setUserId.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("toString")]
		public static Com.Geocomply.Client.FromCode ToString {
			get {
				// Static property bound to the Java field "toString". It returns a FromCode
				// constant, not a string.
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (_members.StaticFields.GetObjectValue ("toString.Lcom/geocomply/client/fromCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// The class handle is owned by _members, so callers must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "https://github.com/xamarin/xamarin-android/issues/6111")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				// Returns the shared table so that base Java.Lang.Object operations resolve their
				// members against this Java class.
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				// Hands the base class this binding's own Java class handle, which also backs
				// class_ref.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "https://github.com/xamarin/xamarin-android/issues/6111")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				// Reports FromCode as the managed peer type held in _members, for the base class
				// to compare against an instance's runtime type.
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// The runtime uses this when it wraps an existing Java reference. The transfer value says
		/// whether the new peer takes over the reference or leaves it with the caller.
		/// </summary>
		internal FromCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once during type initialization, before any property or method here can run.
		/// Every lookup key used in this class is resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/client/fromCode", typeof (FromCode));

		/// <summary>
		/// Shares the Java name getCode with both GetCode methods, but binds the zero-argument
		/// overload that returns a String.
		/// </summary>
		public unsafe string Code {
			[global::Android.Runtime.Register ("getCode", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getCode.()Ljava/lang/String;";
				// A nonvirtual call runs the fromCode implementation of getCode directly instead
				// of dispatching through any override.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the Java string to a managed string and releases the local reference it
				// was given.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("BuildConfig", "()Ljava/lang/String;", "")]
		public unsafe string BuildConfig ()
		{
			const string __id = "BuildConfig.()Ljava/lang/String;";
			// Calls the Java method BuildConfig()Ljava/lang/String; and converts its result the
			// same way as the Code getter.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("CancelReason", "()I", "")]
		public unsafe int CancelReason ()
		{
			// This overload and the string overload below share the Java name CancelReason. Only
			// the signature suffix ("()I" here) chooses between them.
			const string __id = "CancelReason.()I";
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		[global::Android.Runtime.Register ("CancelReason", "(Ljava/lang/String;)V", "")]
		public unsafe void CancelReason (string p0)
		{
			// The "(Ljava/lang/String;)V" signature takes a string and returns nothing, so this
			// overload has no result to convert.
			const string __id = "CancelReason.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A one-slot argument buffer on the stack. It lives only for this call and needs
				// no heap allocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleting the string's local reference in finally frees it even when the Java
				// method throws. The number of local references in a JNI frame is limited.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("getCode", "(I)Lcom/geocomply/client/fromCode;", "")]
		public static unsafe global::Com.Geocomply.Client.FromCode GetCode (int p0)
		{
			// Static lookup by integer. GetCode(5) passes 5 to Java getCode(int) and wraps
			// whichever constant the Java side returns for that number.
			const string __id = "getCode.(I)Lcom/geocomply/client/fromCode;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Static methods are invoked on the class itself, so no instance ("this") is passed,
			// unlike the instance calls above.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("getCode", "(Ljava/lang/String;)V", "")]
		public unsafe void GetCode (string p0)
		{
			// This overload has the same Java name as the static getCode(int) but a different
			// signature. It is an instance method that takes a string and returns nothing.
			const string __id = "getCode.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Standard Java enum lookup by exact declared name, which is case-sensitive.
		/// ValueOf("clear") returns the same constant as Clear, while ValueOf("Clear") has no
		/// match, and Java then throws IllegalArgumentException.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/fromCode;", "")]
		public static unsafe global::Com.Geocomply.Client.FromCode ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/geocomply/client/fromCode;";
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The return sits inside try, so the finally block deletes the name string only
				// after the result has been wrapped.
				return global::Java.Lang.Object.GetObject<Com.Geocomply.Client.FromCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Java values() returns the constants in declaration order, in a new array on each call.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/geocomply/client/fromCode;", "")]
		public static unsafe Com.Geocomply.Client.FromCode[] Values ()
		{
			const string __id = "values.()[Lcom/geocomply/client/fromCode;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray takes ownership of the Java array reference and builds a managed FromCode
			// array with one wrapper per element.
			return (Com.Geocomply.Client.FromCode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Geocomply.Client.FromCode));
		}

	}
}
