// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.client']/class[@name='Error']"
	[global::Android.Runtime.Register ("com/geocomply/client/Error", DoNotGenerateAcw=true)]
	public sealed partial class Error : global::Java.Lang.Enum {

		/// <summary>
		/// Binds this wrapper to com/geocomply/client/Error. Unlike the other enum wrappers, no
		/// constants are bound, so Error values come only from ValueOf, Values or a callback
		/// argument.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/client/Error", typeof (Error));

		/// <summary>
		/// Raw handle of the Java class reference held by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper belongs to.
		/// </summary>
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
		/// Wraps an existing Java Error; transfer decides whether this wrapper owns the reference.
		/// </summary>
		internal Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='Error']/method[@name='getCode' and count(parameter)=0]"
		public unsafe int Code {
			[Register ("getCode", "()I", "")]
			get {
				const string __id = "getCode.()I";
				// A fresh JNI call on every read; the int comes back directly, with no reference
				// to free.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='Error']/method[@name='getMessage' and count(parameter)=0]"
		public unsafe string Message {
			[Register ("getMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the returned Java string to a .NET string and frees its local
				// reference. A null Java result gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='Error']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/Error;", "")]
		public static unsafe global::Com.Geocomply.Client.Error ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/geocomply/client/Error;";
			// The name's local reference is released in the finally block below.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// A Java exception from valueOf reaches the caller as a managed exception, after
				// the finally block has run.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.Error> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs on every path, so the string reference is always released.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='Error']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/geocomply/client/Error;", "")]
		public static unsafe global::Com.Geocomply.Client.Error[] Values ()
		{
			const string __id = "values.()[Lcom/geocomply/client/Error;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Builds a new managed array of Error wrappers in the Java array's order and frees the
			// Java array reference.
			return (global::Com.Geocomply.Client.Error[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Geocomply.Client.Error));
		}
	}
}
