/*
 * Wraps the Java class com/geocomply/internal/getMessage, whose members are mostly no-argument
 * instance methods that each return a Java string. Those string members share one path: a
 * nonvirtual call on this object, after which JNIEnv.GetString turns the returned reference into a
 * .NET string and releases it. Two static members need no instance: GetCode takes an Android
 * Context and returns an int, and Values takes a list of strings and an int and returns a list of
 * getMessage wrappers. The Java names getCode and values each appear twice here, and the two
 * methods under each name are told apart only by the signature in their lookup keys.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']"
	[global::Android.Runtime.Register ("com/geocomply/internal/getMessage", DoNotGenerateAcw=true)]
	public sealed partial class GetMessage : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference for getMessage, read from the shared member table.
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
		/// Reports getMessage's JNI class to the base runtime.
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
		internal GetMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared cache of method IDs for every member below, keyed by name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/getMessage", typeof (GetMessage));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='&lt;init&gt;' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GetMessage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Leaves an already attached Java object in place, so no second peer is created.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object; the ()V constructor runs later, in FinishCreateInstance.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The handle must be set before the Java constructor runs on it.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='getCode' and count(parameter)=0]"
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
		public unsafe string? Code {
			// The Register attribute sits on the getter, so the Java method getCode() appears as a
			// read-only property rather than a method.
			[global::Android.Runtime.Register ("getCode", "()Ljava/lang/String;", "")]
			get {
				// Separate from the static getCode(Context) below. The Java name is the same but
				// the signature differs, so the two keys never share a cached method ID.
				const string __id = "getCode.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the Java string and frees its local reference in one step; a Java null
				// comes back as null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='BuildConfig' and count(parameter)=0]"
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
		[global::Android.Runtime.Register ("BuildConfig", "()Ljava/lang/String;", "")]
		public unsafe string? BuildConfig ()
		{
			// The signature ()Ljava/lang/String; means no arguments and one Java string returned.
			const string __id = "BuildConfig.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='CancelReason' and count(parameter)=0]"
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
		[global::Android.Runtime.Register ("CancelReason", "()Ljava/lang/String;", "")]
		public unsafe string? CancelReason ()
		{
			// Same string-returning path as BuildConfig; only the Java method name differs.
			const string __id = "CancelReason.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='ClientDeviceConfigListenerNotFoundException' and count(parameter)=0]"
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
		[global::Android.Runtime.Register ("ClientDeviceConfigListenerNotFoundException", "()Ljava/lang/String;", "")]
		public unsafe string? ClientDeviceConfigListenerNotFoundException ()
		{
			// The Java method is named ClientDeviceConfigListenerNotFoundException, but here it is
			// a plain instance method that returns a string, not an exception type.
			const string __id = "ClientDeviceConfigListenerNotFoundException.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='CustomFields' and count(parameter)=0]"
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
		[global::Android.Runtime.Register ("CustomFields", "()Ljava/lang/String;", "")]
		public unsafe string? CustomFields ()
		{
			// Instance call, so the string comes from this particular Java object.
			const string __id = "CustomFields.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='getCode' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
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
		[global::Android.Runtime.Register ("getCode", "(Landroid/content/Context;)I", "")]
		public static unsafe int GetCode (global::Android.Content.Context? p0)
		{
			const string __id = "getCode.(Landroid/content/Context;)I";
			// No local reference is created in this method, so the finally only keeps p0 alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context passes as a Java null. A non-null one lends its existing handle,
				// and no new reference is made.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Static call, so the target is the class itself and not an instance.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				// Keeps the Context wrapper reachable until the Java call returns, so a collection
				// during the call cannot free its handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='valueOf' and count(parameter)=0]"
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
		[global::Android.Runtime.Register ("valueOf", "()Ljava/lang/String;", "")]
		public unsafe string? ValueOf ()
		{
			// Here valueOf returns a string, while getCode's valueOf returns a long. Each class
			// resolves its own Java method through its own _members.
			const string __id = "valueOf.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='values' and count(parameter)=0]"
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
		[global::Android.Runtime.Register ("values", "()Ljava/lang/String;", "")]
		public unsafe string? Values ()
		{
			// Instance values() with no arguments; the static values(List, int) below is a
			// separate Java method with its own key.
			const string __id = "values.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getMessage']/method[@name='values' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;'] and parameter[2][@type='int']]"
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
		[global::Android.Runtime.Register ("values", "(Ljava/util/List;I)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Com.Geocomply.Internal.GetMessage>? Values (global::System.Collections.Generic.IList<string?>? p0, int p1)
		{
			// Takes a java.util.List and an int and returns a java.util.List. The JNI signature
			// carries no element types, so these come only from the managed declaration.
			const string __id = "values.(Ljava/util/List;I)Ljava/util/List;";
			// Builds a Java list local reference from the managed list; the finally below releases
			// it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// p1 is a plain Java int, so it needs no reference and no cleanup.
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned Java list as a JavaList of getMessage and takes over its
				// local reference.
				return global::Android.Runtime.JavaList<global::Com.Geocomply.Internal.GetMessage>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument list's reference after the call. KeepAlive then holds p0
				// reachable up to this point.
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
