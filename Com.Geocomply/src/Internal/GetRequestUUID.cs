/*
 * Exposes the Java class getRequestUUID and its nested class getRequestUUID$values to managed code
 * as thin JNI wrappers. Every member goes through one static JniPeerMembers table, which resolves
 * the Java class and caches constructor and method lookups under "name.signature" keys.
 * Constructors create the Java object and bind it to this managed peer. Methods put their
 * arguments into a stack-allocated JniArgumentValue array, invoke the Java code, and then wrap or
 * convert the returned reference. Java strings made for arguments are local references freed in
 * finally blocks, and object arguments are held with GC.KeepAlive until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal
{
	/// <summary>
	/// DoNotGenerateAcw=true means no Java wrapper class is generated for this type, because the
	/// Java class already exists; the registered name must match that class exactly or every lookup
	/// below fails.
	/// </summary>
	[global::Android.Runtime.Register("com/geocomply/internal/getRequestUUID", DoNotGenerateAcw=true)]
	public sealed class GetRequestUUID : global::Java.Lang.Object
	{
		/// <summary>
		/// The string here must equal the Register name above, because every constructor, method
		/// and class lookup in this type resolves against it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/getRequestUUID", typeof (GetRequestUUID));
		/// <summary>
		/// JNI class handle for getRequestUUID; `new` hides the base class member of the same name.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared lookup table to the base Java.Lang.Object, so inherited members resolve
		/// against this Java class and not a base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's own Java class and managed type
		/// to the base class.
		/// </summary>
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
		/// The runtime uses this to wrap a Java instance that already exists; transfer says whether
		/// the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		internal GetRequestUUID (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID']/constructor[@name='getRequestUUID' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GetRequestUUID () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means this peer is already bound to a Java object, so construction
			// stops here and no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation takes two calls. StartCreateInstance yields a local reference, and
				// SetHandle with TransferLocalRef binds this peer to it and takes it over.
				// FinishCreateInstance then completes construction with the same signature and
				// arguments.
				JniObjectReference __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID']/constructor[@name='getRequestUUID' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;I)V", "")]
		public unsafe GetRequestUUID (string? p0, string? p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become Java local references before the try, so the finally can delete
			// them even when creation throws.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			var native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				// Slots must follow the order of the JNI descriptor (String, String, int); p2 goes
				// in as a plain int with no conversion.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				// This is the same two-step creation as the parameterless constructor, and the
				// same three arguments go to both steps.
				JniObjectReference __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;I)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;I)V", this, __args);
			} finally {
				// The constructor call is done with the argument strings by this point, so their
				// local references are released here.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID']/method[@name='CancelReason' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("CancelReason", "(I)Z", "")]
		public unsafe bool CancelReason (int p0)
		{
			// One int slot matches the (I)Z descriptor, and the Java boolean result comes back as
			// a bool.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// A nonvirtual call runs this Java class's own CancelReason; the key
			// "CancelReason.(I)Z" must match the Java method name and descriptor exactly.
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("CancelReason.(I)Z", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='com.geocomply.internal.getRequestUUID$values']]"
		[global::Android.Runtime.Register ("valueOf", "(Lcom/geocomply/internal/getRequestUUID$values;)Lcom/geocomply/internal/startMyIpService;", "")]
		public static unsafe global::Com.Geocomply.Internal.IStartMyIpService? ValueOf (global::Com.Geocomply.Internal.GetRequestUUID.Values? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as a zero handle, which JNI treats as a Java null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// This call goes through StaticMethods, so no instance is needed; the result is a
				// startMyIpService object, as the return descriptor says.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Lcom/geocomply/internal/getRequestUUID$values;)Lcom/geocomply/internal/startMyIpService;", __args);
				// GetObject takes over the returned local reference and wraps it as
				// IStartMyIpService; a zero handle gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.IStartMyIpService> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0's managed wrapper reachable until the Java call has returned, so its
				// handle cannot be released partway through the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Z", "")]
		public unsafe bool ValueOf (string? p0)
		{
			// The Java string is created before the try so that the finally always deletes it.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("valueOf.(Ljava/lang/String;)Z", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()Ljava/lang/String;", "")]
		public unsafe string? InvokeValues ()
		{
			// InvokeValues maps to the Java instance method values(), which returns a Java string.
			const string __id = "values.()Ljava/lang/String;";

			try {
				// GetString copies the returned Java string into a managed string and, because of
				// TransferLocalRef, releases the local reference; a Java null gives null.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binding for the inner Java class getRequestUUID$values, built the same way as the outer
		/// class but with its own lookup table.
		/// </summary>
		[global::Android.Runtime.Register ("com/geocomply/internal/getRequestUUID$values", DoNotGenerateAcw=true)]
		public sealed class Values : global::Java.Lang.Object
		{
			/// <summary>
			/// This separate table resolves its keys against getRequestUUID$values, not against the
			/// outer class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/getRequestUUID$values", typeof (Values));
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
			/// Wraps an existing Java instance of the nested class; transfer decides who owns the
			/// reference.
			/// </summary>
			internal Values (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID.values']/constructor[@name='getRequestUUID.values' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Values () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The same early return as the outer constructors: a peer that is already bound
				// gets no new Java object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniObjectReference __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID.values']/method[@name='getCode' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[global::Android.Runtime.Register ("getCode", "(Landroid/content/Context;)Lcom/geocomply/internal/getRequestUUID$values;", "")]
			public unsafe global::Com.Geocomply.Internal.GetRequestUUID.Values GetCode (global::Android.Content.Context? p0)
			{
				// getCode takes an Android Context and returns another instance of this nested
				// class.
				const string __id = "getCode.(Landroid/content/Context;)Lcom/geocomply/internal/getRequestUUID$values;";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null Context is passed to Java as a null reference.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The returned local reference is taken over and wrapped as Values.
					return global::Java.Lang.Object.GetObject<Com.Geocomply.Internal.GetRequestUUID.Values> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='getRequestUUID.values']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='org.w3c.dom.Document']]"
			[global::Android.Runtime.Register ("valueOf", "(Lorg/w3c/dom/Document;)Lcom/geocomply/internal/getRequestUUID$values;", "")]
			public unsafe global::Com.Geocomply.Internal.GetRequestUUID.Values ValueOf (global::Org.W3c.Dom.IDocument? p0)
			{
				// valueOf is an instance call on this object, unlike the outer static valueOf. It
				// turns a DOM Document into a Values instance.
				const string __id = "valueOf.(Lorg/w3c/dom/Document;)Lcom/geocomply/internal/getRequestUUID$values;";

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Com.Geocomply.Internal.GetRequestUUID.Values> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps the Document wrapper alive until the Java call returns.
					global::System.GC.KeepAlive (p0);
				}
			}
		}
	}
}
