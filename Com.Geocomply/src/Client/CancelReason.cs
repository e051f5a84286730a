// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']"
	[global::Android.Runtime.Register ("com/geocomply/client/CancelReason", DoNotGenerateAcw=true)]
	public sealed partial class CancelReason : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']/field[@name='APP_ENTER_BACKGROUND']"
		[Register ("APP_ENTER_BACKGROUND")]
		public static global::Com.Geocomply.Client.CancelReason AppEnterBackground {
			// Each get reads the static Java field through JNI, looked up by its name and type
			// signature. GetObject takes ownership of the local reference it returns
			// (TransferLocalRef) and wraps it as a CancelReason. Nothing is cached, so every read
			// repeats the lookup. Java enum constants are single instances, so compare results
			// with Equals, which calls Java equals, rather than by managed reference.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.CancelReason> (_members.StaticFields.GetObjectValue ("APP_ENTER_BACKGROUND.Lcom/geocomply/client/CancelReason;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']/field[@name='NO_REASON']"
		[Register ("NO_REASON")]
		public static global::Com.Geocomply.Client.CancelReason NoReason {
			// Same lookup as AppEnterBackground, with a different field name. The text after the
			// dot must match the field's JNI type signature exactly, or the lookup fails at run
			// time.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.CancelReason> (_members.StaticFields.GetObjectValue ("NO_REASON.Lcom/geocomply/client/CancelReason;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']/field[@name='OTHERS']"
		[Register ("OTHERS")]
		public static global::Com.Geocomply.Client.CancelReason Others {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.CancelReason> (_members.StaticFields.GetObjectValue ("OTHERS.Lcom/geocomply/client/CancelReason;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']/field[@name='REQUEST_NO_LONGER_NEEDED']"
		[Register ("REQUEST_NO_LONGER_NEEDED")]
		public static global::Com.Geocomply.Client.CancelReason RequestNoLongerNeeded {
			// Renaming a Java constant means changing both the Register name and this lookup
			// string, which are not tied together.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.CancelReason> (_members.StaticFields.GetObjectValue ("REQUEST_NO_LONGER_NEEDED.Lcom/geocomply/client/CancelReason;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']/field[@name='REQUEST_TAKES_TOO_LONG']"
		[Register ("REQUEST_TAKES_TOO_LONG")]
		public static global::Com.Geocomply.Client.CancelReason RequestTakesTooLong {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.CancelReason> (_members.StaticFields.GetObjectValue ("REQUEST_TAKES_TOO_LONG.Lcom/geocomply/client/CancelReason;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']/field[@name='USER_CANCELS']"
		[Register ("USER_CANCELS")]
		public static global::Com.Geocomply.Client.CancelReason UserCancels {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.CancelReason> (_members.StaticFields.GetObjectValue ("USER_CANCELS.Lcom/geocomply/client/CancelReason;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Binds this wrapper to the JNI class com/geocomply/client/CancelReason and caches its
		/// field and method lookups. Every member below goes through it, so this class name must
		/// match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/client/CancelReason", typeof (CancelReason));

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
		/// The runtime calls this to wrap an existing Java CancelReason; transfer says how the
		/// given reference is owned. Because it is internal, callers get instances only from the
		/// constants, ValueOf or Values.
		/// </summary>
		internal CancelReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/CancelReason;", "")]
		public static unsafe global::Com.Geocomply.Client.CancelReason ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/geocomply/client/CancelReason;";
			// Creates a Java string as a local reference; a null name is passed on as a null
			// reference, and the Java method decides what that means.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject takes over the returned local reference. If valueOf throws in Java,
				// the exception surfaces here as a managed exception.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.CancelReason> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs on success and on failure alike, so the string's local reference never
				// outlives the call. JNI local reference slots are limited, so repeated calls
				// would otherwise fill the table.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='CancelReason']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/geocomply/client/CancelReason;", "")]
		public static unsafe global::Com.Geocomply.Client.CancelReason[] Values ()
		{
			const string __id = "values.()[Lcom/geocomply/client/CancelReason;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray copies the elements, in the Java array's order, into a new managed
			// CancelReason array and frees the array reference. Each call builds a fresh array, so
			// changing it affects nothing else.
			return (global::Com.Geocomply.Client.CancelReason[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Geocomply.Client.CancelReason));
		}
	}
}
