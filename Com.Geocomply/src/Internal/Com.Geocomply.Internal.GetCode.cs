/*
 * Managed wrapper for the Java class com/geocomply/internal/getCode. Each .NET instance holds a
 * JNI handle to one Java object, and every member forwards through the shared static _members
 * table, which resolves Java members by a key made of the name and the signature. Each method
 * follows the same path: it packs any argument into a stack array of JniArgumentValue, calls the
 * exact Java method nonvirtually, and returns the primitive result unchanged. Instances come from
 * two places: the public constructor creates a new Java object, and the internal handle
 * constructor wraps one that Java already has.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCode']"
	[global::Android.Runtime.Register ("com/geocomply/internal/getCode", DoNotGenerateAcw=true)]
	public sealed partial class GetCode : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference for com/geocomply/internal/getCode, read from the shared member
		/// table. The 'new' modifier hides the base class's own class_ref, so code that uses this
		/// type sees this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base Java.Lang.Object at this class's member table, so lookups made at base
		/// level resolve against getCode.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Reports getCode's JNI class to the base runtime as the class these bindings belong to.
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
		/// Managed counterpart of ThresholdClass. Both come from the same _members, so they always
		/// describe the same class.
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
		/// Wraps an existing Java object without creating one. The transfer value decides whether
		/// the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		internal GetCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once for the type and shared by every instance. It holds the class lookup and
		/// caches member IDs under the __id keys used below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/getCode", typeof (GetCode));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCode']/method[@name='&lt;init&gt;' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Trimming",
			"IL2026:RequiresUnreferencedCode",
			Justification = "the base constructor is marked as preserved")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GetCode () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this wrapper, so at most
			// one Java peer is made for it.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates a Java object for the runtime type of this; the ()V signature selects the
			// no-argument constructor, which has not run yet at this point.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// Must come before FinishCreateInstance, which runs the Java constructor on this
			// wrapper's handle. TransferLocalRef lets the wrapper take over the local reference.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCode']/method[@name='BuildConfig' and count(parameter)=1 and parameter[1][@type='long']]"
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
		[global::Android.Runtime.Register ("BuildConfig", "(J)V", "")]
		public unsafe void BuildConfig (long p0)
		{
			// The key joins the Java method name and its JNI signature; (J)V means one long
			// argument and no result.
			const string __id = "BuildConfig.(J)V";
			// One stack slot for each Java argument. Stack memory needs no freeing and lasts only
			// until the method returns.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Nonvirtual call, so getCode's own implementation runs directly. The class is sealed,
			// so no managed override exists to dispatch to.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCode']/method[@name='CancelReason' and count(parameter)=1 and parameter[1][@type='long']]"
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
		[global::Android.Runtime.Register ("CancelReason", "(J)V", "")]
		public unsafe void CancelReason (long p0)
		{
			// Same shape as BuildConfig, one long in and nothing back; only the Java method name
			// in the key differs.
			const string __id = "CancelReason.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCode']/method[@name='valueOf' and count(parameter)=0]"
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
		[global::Android.Runtime.Register ("valueOf", "()J", "")]
		public unsafe long ValueOf ()
		{
			// ()J means no arguments and a Java long result, which maps to a .NET long without
			// conversion.
			const string __id = "valueOf.()J";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getCode']/method[@name='values' and count(parameter)=0]"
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
		[global::Android.Runtime.Register ("values", "()Z", "")]
		public unsafe bool Values ()
		{
			// ()Z means the Java method returns a boolean, which comes back as a .NET bool.
			const string __id = "values.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}
	}
}
