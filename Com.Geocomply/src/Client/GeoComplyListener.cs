using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client
{
	/// <summary>
	/// Managed peer of the client's listener wrapper on the Java side.
	/// </summary>
	[Register("com/geocomply/client/ɨ", DoNotGenerateAcw = true)]
	public sealed class GeoComplyListener : Java.Lang.Object, IGeoComplyClientListener
	{
		/// <summary>
		/// All instances share one JNI member lookup for this Java class. Each method key below
		/// must match a Java method name and signature exactly, or the lookup fails at call time.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/geocomply/client/ɨ", typeof(GeoComplyListener));

		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// Tells the binding that this class is the point where calls stop going through managed
		/// overrides.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		internal GeoComplyListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates the Java peer for the given client.
		/// </summary>
		/// <param name="client">Client.</param>
		[Register(".ctor", "(Lcom/geocomply/client/IGeoComplyClient;)V", "")]
		public unsafe GeoComplyListener(IGeoComplyClient client) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java handle is already attached, a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			const string signature = "(Lcom/geocomply/client/IGeoComplyClient;)V";
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				// A null client reaches Java as null.
				args[0] = new JniArgumentValue(client == null ? IntPtr.Zero : ((Java.Lang.Object)client).Handle);
				JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
				// The handle must be set before FinishCreateInstance runs the Java constructor on
				// this instance. The local reference is handed over, so it is not deleted here.
				SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(signature, this, args);
			}
			finally
			{
				// Keeps the client's managed peer, and so its handle, valid until the Java
				// constructor returns.
				GC.KeepAlive(client);
			}
		}

		/// <summary>
		/// Passes the available geolocation data to the Java peer.
		/// </summary>
		/// <param name="data">Data.</param>
		[Register("onGeolocationAvailable", "(Ljava/lang/String;)V", "")]
		public unsafe void OnGeolocationAvailable(string data)
		{
			IntPtr dataRef = JNIEnv.NewString(data);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(dataRef);
				// The nonvirtual call runs this Java class's own method, not a subclass override.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("onGeolocationAvailable.(Ljava/lang/String;)V", this, args);
			}
			finally
			{
				// Deleting in finally releases the local reference even when the Java call throws.
				// Otherwise repeated calls on one thread fill the local reference table.
				JNIEnv.DeleteLocalRef(dataRef);
			}
		}

		/// <summary>
		/// Passes a geolocation failure to the Java peer.
		/// </summary>
		/// <param name="errorCode">Error code.</param>
		/// <param name="errorMessage">Error message.</param>
		[Register("onGeolocationFailed", "(Lcom/geocomply/client/Error;Ljava/lang/String;)V", "")]
		public unsafe void OnGeolocationFailed(Error errorCode, string errorMessage)
		{
			IntPtr messageRef = JNIEnv.NewString(errorMessage);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				// A null error code reaches Java as null.
				args[0] = new JniArgumentValue(errorCode == null ? IntPtr.Zero : errorCode.Handle);
				args[1] = new JniArgumentValue(messageRef);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("onGeolocationFailed.(Lcom/geocomply/client/Error;Ljava/lang/String;)V", this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(messageRef);
				// The error object must outlive the call, or its handle could be collected while
				// Java still reads it.
				GC.KeepAlive(errorCode);
			}
		}

		/// <summary>
		/// Sets the state object on the Java peer.
		/// </summary>
		/// <param name="state">State.</param>
		[Register("ˊ", "(Lcom/geocomply/client/Ӏ;)V", "")]
		public unsafe void SetState(Ӏ state)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(state == null ? IntPtr.Zero : state.Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("ˊ.(Lcom/geocomply/client/Ӏ;)V", this, args);
			}
			finally
			{
				GC.KeepAlive(state);
			}
		}

		/// <summary>
		/// Passes a message to the Java peer.
		/// </summary>
		/// <param name="message">Message.</param>
		[Register("ˊ", "(Ljava/lang/String;)V", "")]
		public unsafe void Report(string message)
		{
			IntPtr messageRef = JNIEnv.NewString(message);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(messageRef);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("ˊ.(Ljava/lang/String;)V", this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(messageRef);
			}
		}

		/// <summary>
		/// Gets the listener held by the Java peer.
		/// </summary>
		/// <returns>The listener.</returns>
		[Register("ˋ", "()Lcom/geocomply/client/GeoComplyClientListener;", "")]
		public unsafe IGeoComplyClientListener GetListener()
		{
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("ˋ.()Lcom/geocomply/client/GeoComplyClientListener;", this, null);
			// The wrapper takes over the returned local reference, so no separate delete follows.
			return GetObject<IGeoComplyClientListener>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Sets the listener held by the Java peer.
		/// </summary>
		/// <param name="listener">Listener.</param>
		[Register("ˋ", "(Lcom/geocomply/client/GeoComplyClientListener;)V", "")]
		public unsafe void SetListener(IGeoComplyClientListener listener)
		{
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("ˋ.(Lcom/geocomply/client/GeoComplyClientListener;)V", this, args);
			}
			finally
			{
				GC.KeepAlive(listener);
			}
		}

		/// <summary>
		/// Gets the state object from the Java peer.
		/// </summary>
		/// <returns>The state.</returns>
		[Register("ˎ", "()Lcom/geocomply/client/Ӏ;", "")]
		public unsafe Ӏ GetState()
		{
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("ˎ.()Lcom/geocomply/client/Ӏ;", this, null);
			return GetObject<Ӏ>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Gets the stored value from the Java peer.
		/// </summary>
		/// <returns>The value.</returns>
		[Register("ˏ", "()Ljava/lang/String;", "")]
		public unsafe string GetValue()
		{
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("ˏ.()Ljava/lang/String;", this, null);
			// The string is copied into managed memory, and the returned local reference is
			// released as part of the conversion.
			return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Sets the stored value on the Java peer.
		/// </summary>
		/// <param name="value">Value.</param>
		[Register("ˏ", "(Ljava/lang/String;)V", "")]
		public unsafe void SetValue(string value)
		{
			IntPtr valueRef = JNIEnv.NewString(value);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(valueRef);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("ˏ.(Ljava/lang/String;)V", this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(valueRef);
			}
		}

		/// <summary>
		/// Lets the Java peer build a string from four strings and a number.
		/// </summary>
		/// <returns>The resulting string.</returns>
		[Register("ˏ", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Ljava/lang/String;", "")]
		public unsafe string Compose(string first, string second, string third, string fourth, int number)
		{
			IntPtr firstRef = JNIEnv.NewString(first);
			IntPtr secondRef = JNIEnv.NewString(second);
			IntPtr thirdRef = JNIEnv.NewString(third);
			IntPtr fourthRef = JNIEnv.NewString(fourth);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[5];
				args[0] = new JniArgumentValue(firstRef);
				args[1] = new JniArgumentValue(secondRef);
				args[2] = new JniArgumentValue(thirdRef);
				args[3] = new JniArgumentValue(fourthRef);
				// The number goes by value and leaves no reference to release.
				args[4] = new JniArgumentValue(number);
				JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("ˏ.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Ljava/lang/String;", this, args);
				return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				// All four string references are released whether or not the Java call succeeds.
				JNIEnv.DeleteLocalRef(firstRef);
				JNIEnv.DeleteLocalRef(secondRef);
				JNIEnv.DeleteLocalRef(thirdRef);
				JNIEnv.DeleteLocalRef(fourthRef);
			}
		}
	}
}
