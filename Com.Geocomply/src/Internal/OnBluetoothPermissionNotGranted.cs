// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onBluetoothPermissionNotGranted']"
	[global::Android.Runtime.Register ("com/geocomply/internal/onBluetoothPermissionNotGranted", DoNotGenerateAcw=true)]
	public sealed partial class OnBluetoothPermissionNotGranted : global::Java.Lang.Object {
		/// <summary>
		/// Peer-member table for com/geocomply/internal/onBluetoothPermissionNotGranted. It is
		/// shared by every instance and read by all the overrides below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/onBluetoothPermissionNotGranted", typeof (OnBluetoothPermissionNotGranted));

		internal static IntPtr class_ref {
			// Gives code in this assembly the JNI class handle without going through an instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Points the base class at this type's table rather than the one in Java.Lang.Object.
			// Without it, member lookups would target the wrong Java class.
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
			// Names OnBluetoothPermissionNotGranted as the managed type paired with this Java
			// class. ThresholdClass supplies the Java side of the same pair.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides who owns the handle afterwards. Only
		/// this assembly can call it.
		/// </summary>
		internal OnBluetoothPermissionNotGranted (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onBluetoothPermissionNotGranted.values']"
		[global::Android.Runtime.Register ("com/geocomply/internal/onBluetoothPermissionNotGranted$values", DoNotGenerateAcw=true)]
		public sealed partial class Values : global::Java.Lang.Object {
			/// <summary>
			/// The JNI name uses $ because values is a nested Java class inside
			/// onBluetoothPermissionNotGranted. Inside Values, the name _members resolves to this
			/// field and hides the outer one, so the two tables stay separate.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/onBluetoothPermissionNotGranted$values", typeof (Values));

			internal static IntPtr class_ref {
				// The class handle for the nested Java class, which is distinct from the outer
				// class's handle.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// The Java class handle reported to the base class, taken from the nested table.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a Java values instance. Nothing in this part creates one from C#.
			/// </summary>
			internal Values (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
