/*
 * Exposes three static fields of the Java class getWorkInfosLiveData as static properties: two int
 * fields that can be read and written, and one object field that can only be read. Each access
 * goes straight to the Java field through the shared lookup table, and no value is cached on the
 * managed side. The only constructor wraps an existing Java reference, so managed code cannot
 * create instances of this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal
{
	[global::Android.Runtime.Register ("com/geocomply/internal/getWorkInfosLiveData", DoNotGenerateAcw=true)]
	public sealed class GetWorkInfosLiveData : global::Java.Lang.Object
	{
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/getWorkInfosLiveData", typeof (GetWorkInfosLiveData));
		/// <summary>
		/// Constant: BuildConfig
		/// Type: int
		/// ---
		/// DO NOT SET THIS VALUE.
		/// </summary>
		[global::Android.Runtime.Register ("BuildConfig")]
		public static int BuildConfig {
			get {
				return _members.StaticFields.GetInt32Value ("BuildConfig.I");
			}
			set {
				_members.StaticFields.SetValue ("BuildConfig.I", value);
			}
		}
		/// <summary>
		/// Constant: CancelReason
		/// Type: java.lang.Object
		/// ---
		/// DO NOT SET THIS VALUE.
		/// </summary>
		[global::Android.Runtime.Register ("CancelReason")]
		public static global::Java.Lang.Object CancelReason {
			get {
				// Each read fetches the field's current object as a new local reference, which
				// GetObject takes over and wraps.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.StaticFields.GetObjectValue ("CancelReason.Ljava/lang/Object;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
		/// <summary>
		/// Constant: values
		/// Type: int
		/// ---
		/// DO NOT SET THIS VALUE.
		/// </summary>
		[global::Android.Runtime.Register ("values")]
		public static int Values {
			get {
				// Reads the Java field named values (descriptor I), which is exposed here as the
				// property Values.
				return _members.StaticFields.GetInt32Value ("values.I");
			}
			set {
				_members.StaticFields.SetValue ("values.I", value);
			}
		}
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists.
		/// </summary>
		internal GetWorkInfosLiveData (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
