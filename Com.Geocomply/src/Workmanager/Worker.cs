// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='Worker']"
	[global::Android.Runtime.Register ("com/geocomply/workmanager/Worker", DoNotGenerateAcw=true)]
	public abstract partial class Worker : global::Java.Lang.Object {
		/// <summary>
		/// Peer-member table for com/geocomply/workmanager/Worker. The overrides below, including
		/// those that support DoWork, resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/Worker", typeof (Worker));

		internal static IntPtr class_ref {
			// Internal handle to the Worker Java class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Routes the base class's member lookups to Worker instead of java/lang/Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The Worker class handle, given to the base class alongside ThresholdType.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected because Worker is abstract. A derived wrapper calls it to adopt a Java Worker
		/// reference according to transfer.
		/// </summary>
		protected Worker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='Worker.Result']"
		[global::Android.Runtime.Register ("com/geocomply/workmanager/Worker$Result", DoNotGenerateAcw=true)]
		public sealed partial class Result : global::Java.Lang.Object {
			/// <summary>
			/// Table for Worker$Result, the type that DoWork returns. Inside Result, this static
			/// shadows the outer _members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/Worker$Result", typeof (Result));

			internal static IntPtr class_ref {
				// Class handle of the nested Result class.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Gives a Result instance the nested table, so its lookups target Worker$Result.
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
				// The managed type paired with Worker$Result.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a Java Result object, such as the value returned by DoWork. The class is
			/// sealed and the constructor internal.
			/// </summary>
			internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='Worker']/method[@name='doWork' and count(parameter)=0]"
		[Register ("doWork", "()Lcom/geocomply/workmanager/Worker$Result;", "GetDoWorkHandler")]
		public abstract global::Com.Geocomply.Workmanager.Worker.Result DoWork ();
	}
}
