/*
 * Wraps the Java class com/geocomply/internal/getReason, whose methods are static and each return
 * a Java String array. Every call packs its arguments, invokes the class through StaticMethods,
 * and turns the returned array into a .NET string array with JNIEnv.GetArray, which also releases
 * the Java reference. CancelReason has two overloads, one taking a Context alone and one taking a
 * Context plus a string. GetCode takes that same pair, and Values takes a PackageInfo. Context and
 * PackageInfo wrappers pass their existing handles and are kept alive for the call, while each
 * string argument gets a temporary Java string that is freed afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getReason']"
	[global::Android.Runtime.Register ("com/geocomply/internal/getReason", DoNotGenerateAcw=true)]
	public sealed partial class GetReason : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference for getReason, read from the shared member table.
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
		/// Reports getReason's JNI class to the base runtime.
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
		internal GetReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared cache of the static method IDs below, keyed by name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/getReason", typeof (GetReason));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getReason']/method[@name='&lt;init&gt;' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GetReason () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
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

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getReason']/method[@name='CancelReason' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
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
		[global::Android.Runtime.Register ("CancelReason", "(Landroid/content/Context;)[Ljava/lang/String;", "")]
		public static unsafe string?[]? CancelReason (global::Android.Content.Context? p0)
		{
			// Key for the overload that takes only a Context. The two-argument CancelReason has
			// its own key, so each overload resolves its own method ID.
			const string __id = "CancelReason.(Landroid/content/Context;)[Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context passes as a Java null. A non-null one lends its handle, and no
				// new reference is made.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The result is a reference to a Java String array, or null.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetArray turns the Java String array into a .NET string array and releases the
				// local reference. Elements may be null, hence the string?[] type.
				return (string?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				// Keeps the Context wrapper reachable until the Java call has finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getReason']/method[@name='CancelReason' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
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
		[global::Android.Runtime.Register ("CancelReason", "(Landroid/content/Context;Ljava/lang/String;)[Ljava/lang/String;", "")]
		public static unsafe string?[]? CancelReason (global::Android.Content.Context? p0, string? p1)
		{
			// Two-argument overload taking a Context plus a string, with the same String array
			// result.
			const string __id = "CancelReason.(Landroid/content/Context;Ljava/lang/String;)[Ljava/lang/String;";
			// Created before the try so the finally can always release it.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (string?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				// Frees the string reference, then KeepAlive holds the Context until the method
				// returns.
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getReason']/method[@name='getCode' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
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
		[global::Android.Runtime.Register ("getCode", "(Landroid/content/Context;Ljava/lang/String;)[Ljava/lang/String;", "")]
		public static unsafe string?[]? GetCode (global::Android.Content.Context? p0, string? p1)
		{
			// Same argument pair and result as the two-argument CancelReason; only the Java method
			// name getCode differs.
			const string __id = "getCode.(Landroid/content/Context;Ljava/lang/String;)[Ljava/lang/String;";
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// Static call on the class; no getReason instance is involved.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (string?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getReason']/method[@name='values' and count(parameter)=1 and parameter[1][@type='android.content.pm.PackageInfo']]"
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
		[global::Android.Runtime.Register ("values", "(Landroid/content/pm/PackageInfo;)[Ljava/lang/String;", "")]
		public static unsafe string?[]? Values (global::Android.Content.PM.PackageInfo? p0)
		{
			// Takes an Android PackageInfo and returns a Java String array.
			const string __id = "values.(Landroid/content/pm/PackageInfo;)[Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// PackageInfo is a Java object wrapper, so its handle passes directly; null
				// becomes a Java null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Same array conversion as the other methods in this class.
				return (string?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				// Keeps the PackageInfo wrapper reachable for the whole call.
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
