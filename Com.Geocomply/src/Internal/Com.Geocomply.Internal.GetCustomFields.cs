/*
 * Wraps the Java class com/geocomply/internal/getCustomFields, exposing three of its instance
 * fields as properties plus two methods. The field properties read and write the Java object on
 * every access and cache nothing on the managed side, so each get sees the Java object's current
 * value. The static BuildConfig takes two strings and returns a getCustomFields wrapper, and
 * CancelReason takes one string and returns a bool. Strings and maps cross into Java as temporary
 * JNI local references, and each member releases them in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCustomFields']"
	[global::Android.Runtime.Register ("com/geocomply/internal/getCustomFields", DoNotGenerateAcw=true)]
	public sealed partial class GetCustomFields : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCustomFields']/field[@name='getCode']"
		[global::Android.Runtime.Register ("getCode")]
		public global::System.Collections.IDictionary? GetCode {
			// Each read wraps the Java HashMap field as a JavaDictionary. A Java null in the field
			// gives null.
			get {
				// The key is the field name plus its JNI type; the field is declared as
				// java.util.HashMap, not as the Map interface.
				const string __id = "getCode.Ljava/util/HashMap;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaDictionary.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Converts the managed dictionary into a Java map local reference before storing it in
			// the field.
			set {
				const string __id = "getCode.Ljava/util/HashMap;";
				IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// Runs whether or not SetValue throws. The Java field keeps its own reference
					// to the map, so deleting this local one does not clear the field.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCustomFields']/field[@name='valueOf']"
		[global::Android.Runtime.Register ("valueOf")]
		public bool ValueOf {
			// Reads the Java boolean field named valueOf; Z in the key is its JNI type.
			get {
				const string __id = "valueOf.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "valueOf.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCustomFields']/field[@name='values']"
		[global::Android.Runtime.Register ("values")]
		public int Values {
			// Reads the Java int field named values; a Java int is 32 bits, so it maps exactly
			// onto a .NET int.
			get {
				const string __id = "values.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "values.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// JNI class reference for getCustomFields, read from the shared member table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base object's member lookups at this class's table.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Reports getCustomFields' JNI class to the base runtime.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass; both come from the same _members.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object without creating one; transfer sets who owns the given
		/// reference.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		internal GetCustomFields (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by every instance and static call of this type. It caches field and method IDs
		/// under the __id keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/getCustomFields", typeof (GetCustomFields));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCustomFields']/method[@name='&lt;init&gt;' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GetCustomFields () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Leaves an already attached Java object in place, so no second peer is created.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object for the no-argument constructor; the constructor itself
			// runs later, in FinishCreateInstance.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The handle must be set before the Java constructor runs on it; the wrapper takes
			// over the local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCustomFields']/method[@name='BuildConfig' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the registered method is marked as preserved")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"AOT",
			"IL3050:RequiresDynamicCode",
			Justification = "the registered method is marked as preserved")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2075:UnrecognizedReflectionPattern, DynamicallyAccessedMethodTypes.PublicMethods",
			Justification = "the registered method is marked as preserved")]
		[global::Android.Runtime.Register ("BuildConfig", "(Ljava/lang/String;Ljava/lang/String;)Lcom/geocomply/internal/getCustomFields;", "")]
		public static unsafe global::Com.Geocomply.Internal.GetCustomFields? BuildConfig (string? p0, string? p1)
		{
			// Static method, so the key resolves through StaticMethods and the call needs no
			// instance.
			const string __id = "BuildConfig.(Ljava/lang/String;Ljava/lang/String;)Lcom/geocomply/internal/getCustomFields;";
			// Each string becomes a Java string local reference; a null string passes as a Java
			// null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Both local references exist before the try, so the finally frees them on every exit,
			// including an exception from the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject hands the returned local reference to a getCustomFields wrapper. A
				// Java null result returns null, so callers must check for it.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.GetCustomFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCustomFields']/method[@name='CancelReason' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the registered method is marked as preserved")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"AOT",
			"IL3050:RequiresDynamicCode",
			Justification = "the registered method is marked as preserved")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2075:UnrecognizedReflectionPattern, DynamicallyAccessedMethodTypes.PublicMethods",
			Justification = "the registered method is marked as preserved")]
		[global::Android.Runtime.Register ("CancelReason", "(Ljava/lang/String;)Z", "")]
		public unsafe bool CancelReason (string? p0)
		{
			// The signature (Ljava/lang/String;)Z means one string in and a Java boolean out.
			const string __id = "CancelReason.(Ljava/lang/String;)Z";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Nonvirtual instance call, so this wrapper must hold a live Java handle.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the temporary Java string even when the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
