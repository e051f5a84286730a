// Written to complete the generated binding: this type (class ı and its interface ı.IIf, Java com/geocomply/core/ı) is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Core {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.core']/class[@name='ı']"
	[global::Android.Runtime.Register ("com/geocomply/core/ı", DoNotGenerateAcw=true)]
	public sealed partial class ı : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.geocomply.core']/interface[@name='ı.if']"
		[Register ("com/geocomply/core/ı$if", "", "Com.Geocomply.Core.ı/IIfInvoker")]
		public partial interface IIf : IJavaObject, IJavaPeerable {
		}

		/// <summary>
		/// Binds this wrapper to the Java class com/geocomply/core/ı. Every property below reads
		/// this one static, so the JNI name here must match the Java class exactly, or the class
		/// lookup fails on first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/core/ı", typeof (ı));

		internal static IntPtr class_ref {
			// Returns the JNI class reference held by _members. Code in this assembly can use it
			// when it needs the Java class itself rather than an instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object the same member table, so any method calls on an
			// instance resolve against com/geocomply/core/ı.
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
		/// Wraps a Java instance that already exists. The transfer value says whether the wrapper
		/// takes over the JNI reference it is given. This part declares no constructor that makes a
		/// new Java object.
		/// </summary>
		internal ı (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
