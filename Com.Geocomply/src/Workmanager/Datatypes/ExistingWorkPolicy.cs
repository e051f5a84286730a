/*
 * Exposes a Java enum with two constants, KEEP and REPLACE, as a managed wrapper type. Instances
 * are obtained from Java through the static properties, ValueOf or Values, while the internal
 * constructor only wraps an existing reference. Each call goes through the shared _members table,
 * which resolves the Java class by name and looks up fields and methods by a name-plus-signature
 * key. Constant values are not held on the managed side, so each property read or method call
 * crosses JNI again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager.Datatypes {
	[Register ("com/geocomply/workmanager/datatypes/ExistingWorkPolicy", DoNotGenerateAcw=true)]
	public sealed partial class ExistingWorkPolicy : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='ExistingWorkPolicy']/field[@name='KEEP']"
		[Register ("KEEP")]
		public static global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy Keep {
			// Reads the static field anew on each access. The local reference returned by JNI is
			// handed to the wrapper with TransferLocalRef, so it is released there rather than
			// left open.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy> (_members.StaticFields.GetObjectValue ("KEEP.Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='ExistingWorkPolicy']/field[@name='REPLACE']"
		[Register ("REPLACE")]
		public static global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy Replace {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy> (_members.StaticFields.GetObjectValue ("REPLACE.Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ExistingWorkPolicy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The name is converted to a Java string whose local reference is deleted in finally. It
		/// is therefore freed even when valueOf throws, as Java's Enum.valueOf does for a name
		/// matching no constant. Names match exactly, so "KEEP" works but "Keep" does not.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;", "")]
		public static unsafe global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy ValueOf (string? name)
		{
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[Register ("values", "()[Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;", "")]
		public static unsafe global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy[] Values ()
		{
			// Java's values() returns the constants in declaration order. The array reference is
			// converted into a managed array of wrappers and its local reference released.
			return (global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/geocomply/workmanager/datatypes/ExistingWorkPolicy;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Geocomply.Workmanager.Datatypes.ExistingWorkPolicy));
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/datatypes/ExistingWorkPolicy", typeof (ExistingWorkPolicy));
	}
}
