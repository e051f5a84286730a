/*
 * Mirrors a three-constant Java enum, IO, MAIN and NETWORK, into managed code. The internal
 * constructor only wraps a Java reference, and callers get constants through the properties,
 * ValueOf or Values. All JNI access goes through the static _members table, keyed by strings of
 * the form name.signature. Any change to a Java name or type signature must be mirrored in those
 * strings, or the lookup fails at run time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager.Datatypes {
	[Register ("com/geocomply/workmanager/datatypes/ObserversOnOpt", DoNotGenerateAcw=true)]
	public sealed partial class ObserversOnOpt : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='ObserversOnOpt']/field[@name='IO']"
		[Register ("IO")]
		public static global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt Io {
			get {
				// Each constant follows the same pattern: the static field is read through JNI on
				// every access. Its local reference is passed to the wrapper with
				// TransferLocalRef, which takes over releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt> (_members.StaticFields.GetObjectValue ("IO.Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='ObserversOnOpt']/field[@name='MAIN']"
		[Register ("MAIN")]
		public static global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt Main {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt> (_members.StaticFields.GetObjectValue ("MAIN.Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='ObserversOnOpt']/field[@name='NETWORK']"
		[Register ("NETWORK")]
		public static global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt Network {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt> (_members.StaticFields.GetObjectValue ("NETWORK.Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the base class_ref, so code referring to this type gets the enum's own Java class
		/// handle, taken from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
			// managed type these members belong to.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ObserversOnOpt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;", "")]
		public static unsafe global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt ValueOf (string? name)
		{
			// The Java string is created before the try, so the finally that deletes it covers the
			// whole call. That includes an exception from valueOf when the name matches none of
			// IO, MAIN or NETWORK.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[Register ("values", "()[Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;", "")]
		public static unsafe global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt[] Values ()
		{
			// Passes null as the argument block because values() takes no parameters. The returned
			// Java array becomes a managed ObserversOnOpt array.
			return (global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/geocomply/workmanager/datatypes/ObserversOnOpt;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Geocomply.Workmanager.Datatypes.ObserversOnOpt));
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/datatypes/ObserversOnOpt", typeof (ObserversOnOpt));
	}
}
