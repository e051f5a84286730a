// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']"
	[global::Android.Runtime.Register ("com/geocomply/client/ReasonCode", DoNotGenerateAcw=true)]
	public sealed partial class ReasonCode : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']/field[@name='INTERVAL']"
		[Register ("INTERVAL")]
		public static global::Com.Geocomply.Client.ReasonCode Interval {
			get {
				// Reads the static INTERVAL field through JNI, looked up by name and type
				// signature. GetObject takes ownership of the returned local reference and wraps
				// it. Nothing is cached, so each get repeats the lookup. Java enum constants are
				// single instances, so use Equals, which calls Java equals, to compare values.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.ReasonCode> (_members.StaticFields.GetObjectValue ("INTERVAL.Lcom/geocomply/client/ReasonCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']/field[@name='IP_CHANGE']"
		[Register ("IP_CHANGE")]
		public static global::Com.Geocomply.Client.ReasonCode IpChange {
			get {
				// Same lookup with a different field name. The part after the dot is the field's
				// JNI type and must match exactly, or the read fails at run time.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.ReasonCode> (_members.StaticFields.GetObjectValue ("IP_CHANGE.Lcom/geocomply/client/ReasonCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']/field[@name='LOGIN']"
		[Register ("LOGIN")]
		public static global::Com.Geocomply.Client.ReasonCode Login {
			get {
				// The Register name and the lookup string are separate, so renaming a constant
				// means editing both.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.ReasonCode> (_members.StaticFields.GetObjectValue ("LOGIN.Lcom/geocomply/client/ReasonCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']/field[@name='POST_INTERVAL_FOREGROUND']"
		[Register ("POST_INTERVAL_FOREGROUND")]
		public static global::Com.Geocomply.Client.ReasonCode PostIntervalForeground {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.ReasonCode> (_members.StaticFields.GetObjectValue ("POST_INTERVAL_FOREGROUND.Lcom/geocomply/client/ReasonCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']/field[@name='PRE_WAGER']"
		[Register ("PRE_WAGER")]
		public static global::Com.Geocomply.Client.ReasonCode PreWager {
			get {
				// Each field key follows the pattern NAME.Ltype; with CancelReason replaced by
				// ReasonCode's type signature.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.ReasonCode> (_members.StaticFields.GetObjectValue ("PRE_WAGER.Lcom/geocomply/client/ReasonCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']/field[@name='USER_DRIVEN_RETRY']"
		[Register ("USER_DRIVEN_RETRY")]
		public static global::Com.Geocomply.Client.ReasonCode UserDrivenRetry {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.ReasonCode> (_members.StaticFields.GetObjectValue ("USER_DRIVEN_RETRY.Lcom/geocomply/client/ReasonCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Binds this wrapper to com/geocomply/client/ReasonCode and caches every field and method
		/// lookup used in this class. This class name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/client/ReasonCode", typeof (ReasonCode));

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
		/// The runtime uses this to wrap a Java ReasonCode; transfer decides whether this wrapper
		/// owns the reference. Because it is internal, callers get values only from the constants,
		/// ValueOf or Values.
		/// </summary>
		internal ReasonCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/ReasonCode;", "")]
		public static unsafe global::Com.Geocomply.Client.ReasonCode ValueOf (string name)
		{
			// JNI key of valueOf: one String in, a ReasonCode out.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/geocomply/client/ReasonCode;";
			// Java string local reference for name; a null name is passed on as a null reference.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// A single argument slot on the stack, valid only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject takes over the result reference. A Java exception from valueOf, for
				// example for an unknown name, surfaces as a managed exception before this line is
				// reached.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.ReasonCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs on every path, so the string reference is released even when valueOf
				// throws. This keeps repeated calls from filling JNI's limited local reference
				// table.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ReasonCode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/geocomply/client/ReasonCode;", "")]
		public static unsafe global::Com.Geocomply.Client.ReasonCode[] Values ()
		{
			const string __id = "values.()[Lcom/geocomply/client/ReasonCode;";
			// Static call with no arguments, returning a local reference to a Java array.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray copies the elements, in the Java array's order, into a new managed
			// ReasonCode array and frees the array reference. Each call returns a separate array.
			return (global::Com.Geocomply.Client.ReasonCode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Geocomply.Client.ReasonCode));
		}
	}
}
