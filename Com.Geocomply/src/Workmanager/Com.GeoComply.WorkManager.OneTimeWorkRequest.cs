/*
 * Wraps the Java classes com/geocomply/workmanager/OneTimeWorkRequest and
 * OneTimeWorkRequest$Builder as managed peers that reach Java through JNI. Each type keeps its own
 * static JniPeerMembers. From it, class_ref and ThresholdClass return the Java class handle, and
 * ThresholdType returns the managed type. The internal (IntPtr, JniHandleOwnership) constructors
 * attach a wrapper to a Java object that already exists. The public Builder constructor instead
 * creates a new Java Builder from a worker class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='OneTimeWorkRequest']"
	[global::Android.Runtime.Register ("com/geocomply/workmanager/OneTimeWorkRequest", DoNotGenerateAcw=true)]
	public sealed class OneTimeWorkRequest : global::Com.Geocomply.Workmanager.WorkRequest {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Looked up by the JNI type name; every other member of this class reads its class handle
		/// and managed type from this object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/OneTimeWorkRequest", typeof (OneTimeWorkRequest));

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists; transfer decides whether this wrapper takes over
		/// the given reference or leaves it to the caller.
		/// </summary>
		internal OneTimeWorkRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager']/class[@name='OneTimeWorkRequest.Builder']"
		[global::Android.Runtime.Register ("com/geocomply/workmanager/OneTimeWorkRequest$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Com.Geocomply.Workmanager.WorkRequest.Builder {
			/// <summary>
			/// new hides the inherited WorkRequest.Builder.class_ref, so this returns the handle of
			/// the nested Java Builder class instead.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/OneTimeWorkRequest$Builder", typeof (Builder));

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Class;)V", "")]
			public unsafe Builder (global::Java.Lang.Class workerClass) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already bound to this wrapper, so a second
				// instance is not made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null workerClass is passed to Java as a null reference rather than
					// throwing here.
					__args [0] = new JniArgumentValue ((workerClass == null) ? IntPtr.Zero : ((global::Java.Lang.Object) workerClass).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Class;)V", GetType (), __args);
					// The wrapper takes ownership of the new local reference before
					// FinishCreateInstance runs against this.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Class;)V", this, __args);
				} finally {
					// Keeps workerClass reachable until the JNI calls that use its raw handle have
					// returned, including when creation throws.
					global::System.GC.KeepAlive (workerClass);
				}
			}
		}
	}
}
