// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='setUserPhoneNumber']"
	[global::Android.Runtime.Register ("com/geocomply/internal/setUserPhoneNumber", DoNotGenerateAcw=true)]
	public abstract partial class SetUserPhoneNumber : global::Java.Lang.Object {
		/// <summary>
		/// Peer-member table for setUserPhoneNumber. CancelReason and GetCode both reach Java
		/// through its InstanceMethods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/setUserPhoneNumber", typeof (SetUserPhoneNumber));

		internal static IntPtr class_ref {
			// JNI handle of the setUserPhoneNumber class, internal to this assembly.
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
			// The Java class handle that the base class pairs with ThresholdType.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected because the class is abstract, so it can be reached only from a derived
		/// class's constructor.
		/// </summary>
		protected SetUserPhoneNumber (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='setUserPhoneNumber.values']"
		[global::Android.Runtime.Register ("com/geocomply/internal/setUserPhoneNumber$values", DoNotGenerateAcw=true)]
		public sealed partial class Values : global::Java.Lang.Object {
			/// <summary>
			/// Table for the nested Java class setUserPhoneNumber$values. It shadows the outer
			/// _members inside Values.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/setUserPhoneNumber$values", typeof (Values));

			internal static IntPtr class_ref {
				// Class handle of the nested values class.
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
				// Reports setUserPhoneNumber$values, not the outer class, as the Java class of a
				// Values instance.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java values object, such as one that can be passed as p4 to
			/// CancelReason.
			/// </summary>
			internal Values (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='setUserPhoneNumber']/method[@name='CancelReason' and count(parameter)=7]"
		[Register ("CancelReason", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;Ljava/lang/String;Lcom/geocomply/internal/setUserPhoneNumber$values;Lcom/geocomply/internal/setLicense;Lcom/geocomply/interfaces/ILogger;)V", "")]
		public virtual unsafe void CancelReason (string p0, global::System.Collections.Generic.IDictionary<string, string> p1, string p2, string p3, global::Com.Geocomply.Internal.SetUserPhoneNumber.Values p4, global::Com.Geocomply.Internal.ISetLicense p5, global::Com.Geocomply.Interfaces.ILogger p6)
		{
			// Method name plus JNI signature: String, Map, String, String, $values, setLicense and
			// ILogger, with a void return. The method is looked up by this exact text, so its
			// seven types must match the C# parameters and the __args slots in order.
			const string __id = "CancelReason.(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;Ljava/lang/String;Lcom/geocomply/internal/setUserPhoneNumber$values;Lcom/geocomply/internal/setLicense;Lcom/geocomply/interfaces/ILogger;)V";
			// The three strings and the dictionary become new Java objects owned by this method.
			// They are created before the try so that the finally block can free every one of
			// them.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Converts the dictionary to a java.util.Map and returns it as a local JNI reference,
			// which is deleted in the finally block.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// One stack slot per Java parameter, in signature order. Stack memory is why the
				// method is unsafe, and it is released when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// Wrapped objects pass their current handle without a new reference, so nothing is
				// deleted for them. A null argument is sent as IntPtr.Zero, which Java receives as
				// null.
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				__args [6] = new JniArgumentValue ((p6 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
				// Calls the Java method on this object's peer with the seven packed arguments. If
				// the call throws, finally still runs, so the references are freed on both paths.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the four local references built above. A thread has a limited table of
				// them, so repeated calls without this would let them pile up.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				// Keeps the managed wrappers of p1, p4, p5 and p6 alive until Java has returned,
				// so their handles stay valid during the call. The strings need no KeepAlive
				// because Java received separate copies of them.
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p4);
				global::System.GC.KeepAlive (p5);
				global::System.GC.KeepAlive (p6);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='setUserPhoneNumber']/method[@name='getCode' and count(parameter)=3]"
		[Register ("getCode", "(Ljava/net/HttpURLConnection;Lcom/geocomply/internal/setLicense;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;", "")]
		public virtual unsafe global::Java.Lang.Object GetCode (global::Java.Net.HttpURLConnection p0, global::Com.Geocomply.Internal.ISetLicense p1, global::Com.Geocomply.Interfaces.ILogger p2)
		{
			// Name plus signature: HttpURLConnection, setLicense and ILogger in, java.lang.Object
			// out.
			const string __id = "getCode.(Ljava/net/HttpURLConnection;Lcom/geocomply/internal/setLicense;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;";
			// No new JNI references are made here, so the finally block only keeps the arguments
			// alive and deletes nothing.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Each argument passes its existing handle, and a null argument is sent as
				// IntPtr.Zero.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The result comes back as a JNI reference that is still owned by this method.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the local reference to the returned wrapper, so no
				// DeleteLocalRef follows. The result is typed only as Java.Lang.Object, and
				// callers must cast it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Stops the argument wrappers from being collected while Java may still be using
				// their handles.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}
	}
}
