// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkRequest']"
	[global::Android.Runtime.Register ("com/geocomply/workmanager/WorkRequest", DoNotGenerateAcw=true)]
	public abstract partial class WorkRequest : global::Java.Lang.Object {
		/// <summary>
		/// Peer-member table for com/geocomply/workmanager/WorkRequest. It is the single source for
		/// the class handle and both threshold overrides.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/WorkRequest", typeof (WorkRequest));

		internal static IntPtr class_ref {
			// Internal access to the WorkRequest class handle.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Points the base class at WorkRequest's table rather than the table of
			// Java.Lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the WorkRequest class handle as the Java half of the threshold pair.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected for use by derived classes, because WorkRequest is abstract and cannot be
		/// created directly.
		/// </summary>
		protected WorkRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='WorkRequest.Builder']"
		[global::Android.Runtime.Register ("com/geocomply/workmanager/WorkRequest$Builder", DoNotGenerateAcw=true)]
		public abstract partial class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Table for WorkRequest$Builder, the nested Java class named with $. Inside Builder,
			/// this field hides the outer _members, so lookups stay on the nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/WorkRequest$Builder", typeof (Builder));

			internal static IntPtr class_ref {
				// Class handle of the nested Builder class, which is separate from WorkRequest's
				// handle.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Makes a Builder instance report the nested table to the base class.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports WorkRequest$Builder as the Java class of a Builder instance.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Builder is abstract as well, so only a derived class's constructor can reach this
			/// wrapping constructor.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
