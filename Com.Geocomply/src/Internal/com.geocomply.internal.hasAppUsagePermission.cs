/*
 * Exposes a Java class with abstract and virtual methods as a managed type. Managed calls go
 * through the shared _members table and reach Java by JNI method signature. Methods that carry a
 * handler name in Register can also be overridden in C#: when Java calls them, a cached delegate
 * feeds a static n_ method. That method wraps the raw JNI references and calls the managed
 * override. The Invoker subclass gives a concrete managed wrapper for Java instances of the
 * abstract class and forwards the abstract GetCode overload to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']"
	[global::Android.Runtime.Register ("com/geocomply/internal/hasAppUsagePermission", DoNotGenerateAcw=true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Accurately reflects the type being wrapped.")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"Params", "Progress", "Result"})]
	public abstract class HasAppUsagePermission : global::Java.Lang.Object {
		// Resolves the Java class by its JNI name and caches method IDs per signature string;
		// every instance call in this class looks up its target here.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/hasAppUsagePermission", typeof (HasAppUsagePermission));

		// Each delegate is created on the first request from its Get...Handler method and reused
		// after that, so the JNI registration for one method always gets the same delegate.
		static Delegate cb_BuildConfig;
		static Delegate cb_CancelReason;
		static Delegate cb_getCode_arrayLjava_lang_Object_;
		static Delegate cb_getCode_Ljava_lang_Object_;
		static Delegate cb_valueOf_Z;
		static Delegate cb_values_Ljava_lang_Object_;
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		// Raw JNI handle of the Java class, read through _members, so it stays valid for the life
		// of the peer-members object rather than per call.
		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		// ThresholdClass and ThresholdType name this binding's own Java class and managed type to
		// the Java.Lang.Object base, which uses them to tell this type apart from subclasses.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps an existing Java object; transfer decides whether this wrapper takes over the
		// given reference or leaves it with the caller.
		protected HasAppUsagePermission (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/constructor[@name='hasAppUsagePermission' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HasAppUsagePermission () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created the object first and is attaching
			// this managed peer, so a second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Uses the runtime type rather than HasAppUsagePermission, so a managed subclass gets
			// a Java object of its own class, whose overrides call back into C#.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Takes over the local reference from the creation step, so it must run before
			// FinishCreateInstance, which needs a valid Handle on this.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, (global::Java.Interop.IJavaPeerable) this, null);
		}
		// Returns the callback Java uses for BuildConfig(); its name is given in the Register
		// attribute below.
		static Delegate GetBuildConfigHandler ()
		{
			if (cb_BuildConfig == null)
				cb_BuildConfig = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BuildConfig);
			return cb_BuildConfig;
		}

		// Entry point from Java: the JNI references belong to the calling Java frame, so the
		// wrapper is fetched with DoNotTransfer and no reference is released here.
		static void n_BuildConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Geocomply.Internal.HasAppUsagePermission __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.HasAppUsagePermission> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BuildConfig ();
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='BuildConfig' and count(parameter)=0]"
		[Register ("BuildConfig", "()V", "GetBuildConfigHandler")]
		public virtual unsafe void BuildConfig ()
		{
			const string __id = "BuildConfig.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='BuildConfig' and count(parameter)=2 and parameter[1][@type='java.util.concurrent.Executor'] and parameter[2][@type='java.lang.Object[]']]"
		[Register ("BuildConfig", "(Ljava/util/concurrent/Executor;[Ljava/lang/Object;)V", "")]
		public unsafe void BuildConfig (global::Java.Util.Concurrent.IExecutor? p0, params global::Java.Lang.Object?[]? p1)
		{
			// Copies the managed array into a new Java array; that local reference is released in
			// the finally block only when p1 is non-null.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null executor is passed to Java as a null reference rather than as an error.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				const string __id = "BuildConfig.(Ljava/util/concurrent/Executor;[Ljava/lang/Object;)V";
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Elements written by the Java method are copied back into p1, so the caller sees
				// them after the call returns.
				if (p1 != null) {
					if (p1 != null) {
						global::Android.Runtime.JNIEnv.CopyArray<global::Java.Lang.Object> (native_p1, p1);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
					}
				}
				// Keeps both arguments reachable until the JNI call has finished, so their handles
				// are not collected while Java still uses them.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}
		static Delegate GetCancelReasonHandler ()
		{
			if (cb_CancelReason == null)
				cb_CancelReason = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelReason);
			return cb_CancelReason;
		}

		// Same pattern as n_BuildConfig: Java calls this and it dispatches to the virtual
		// CancelReason, so a managed override runs.
		static void n_CancelReason (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Geocomply.Internal.HasAppUsagePermission __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.HasAppUsagePermission> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelReason ();
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='CancelReason' and count(parameter)=0]"
		[Register ("CancelReason", "()V", "GetCancelReasonHandler")]
		public virtual unsafe void CancelReason ()
		{
			const string __id = "CancelReason.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='getCode' and count(parameter)=1 and parameter[1][@type='java.lang.Object[]']]"
		[Register ("getCode", "([Ljava/lang/Object;)Ljava/lang/Object;", "GetGetCode_arrayLjava_lang_Object_Handler")]
		public abstract global::Java.Lang.Object? GetCode (params global::Java.Lang.Object?[]? p0);

		// Handler for the abstract array overload; it is used when a managed subclass implements
		// GetCode(Object[]) and Java calls it.
		static Delegate GetGetCode_arrayLjava_lang_Object_Handler ()
		{
			if (cb_getCode_arrayLjava_lang_Object_ == null)
				cb_getCode_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetCode_arrayLjava_lang_Object_);
			return cb_getCode_arrayLjava_lang_Object_;
		}

		static IntPtr n_GetCode_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Geocomply.Internal.HasAppUsagePermission __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.HasAppUsagePermission> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Builds a managed copy of the Java array; a null Java array gives null here.
			global::Java.Lang.Object[]? p0 = (global::Java.Lang.Object[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			global::Java.Lang.Object __ret = __this.GetCode (p0);
			// Copies any changes the managed override made to the array elements back into the
			// Java array, so the Java caller sees them.
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
			// Java receives a new local reference to the result; a null result becomes a null
			// reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate GetGetCode_Ljava_lang_Object_Handler ()
		{
			if (cb_getCode_Ljava_lang_Object_ == null)
				cb_getCode_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetCode_Ljava_lang_Object_);
			return cb_getCode_Ljava_lang_Object_;
		}

		// Java calls this for getCode(Object); the single argument is wrapped without taking
		// ownership of its reference.
		static void n_GetCode_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Geocomply.Internal.HasAppUsagePermission __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.HasAppUsagePermission> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetCode (p0);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='getCode' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("getCode", "(Ljava/lang/Object;)V", "GetGetCode_Ljava_lang_Object_Handler")]
		public virtual unsafe void GetCode (global::Java.Lang.Object? p0)
		{
			// In C#, GetCode(x) with one Java.Lang.Object argument binds to this void overload
			// rather than the params array form, which returns a value.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "getCode.(Ljava/lang/Object;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the local reference made above even when the Java call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='valueOf' and count(parameter)=0]"
		[Register ("valueOf", "()Z", "")]
		public unsafe bool ValueOf ()
		{
			// Non-virtual call with no handler in Register, so a managed subclass cannot override
			// this overload. A call written as ValueOf() binds here, not to the params form with
			// zero arguments.
			const string __id = "valueOf.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Handler for ValueOf(bool), the only ValueOf overload that Java can dispatch to managed
		// code.
		static Delegate GetValueOf_ZHandler ()
		{
			if (cb_valueOf_Z == null)
				cb_valueOf_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_Z) n_ValueOf_Z);
			return cb_valueOf_Z;
		}

		// Passes the JNI boolean straight through; its result goes back to Java unchanged.
		static bool n_ValueOf_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Geocomply.Internal.HasAppUsagePermission __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.HasAppUsagePermission> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.ValueOf (p0);
			return __ret;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("valueOf", "(Z)Z", "GetValueOf_ZHandler")]
		public virtual unsafe bool ValueOf (bool p0)
		{
			// The boolean is passed by value, so no reference needs releasing and the finally
			// block has nothing to do.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			const string __id = "valueOf.(Z)Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.Object[]']]"
		[Register ("valueOf", "([Ljava/lang/Object;)V", "")]
		public unsafe void ValueOf (params global::Java.Lang.Object?[]? p0)
		{
			// Same array handling as BuildConfig(Executor, Object[]): Java-side changes to
			// elements are copied back into p0.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "valueOf.([Ljava/lang/Object;)V";
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				if (p0 != null) {
					if (p0 != null) {
						global::Android.Runtime.JNIEnv.CopyArray<global::Java.Lang.Object> (native_p0, p0);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
					}
				}
				GC.KeepAlive (p0);
			}
		}
		// Handler for Values(Object); Java calls it so a managed override of Values runs.
		static Delegate GetValues_Ljava_lang_Object_Handler ()
		{
			if (cb_values_Ljava_lang_Object_ == null)
				cb_values_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Values_Ljava_lang_Object_);
			return cb_values_Ljava_lang_Object_;
		}

		// Wraps both references with DoNotTransfer, since Java still owns them after this returns.
		static void n_Values_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Geocomply.Internal.HasAppUsagePermission __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.HasAppUsagePermission> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Values (p0);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='values' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("values", "(Ljava/lang/Object;)V", "GetValues_Ljava_lang_Object_Handler")]
		public virtual unsafe void Values (global::Java.Lang.Object? p0)
		{
			// Same reference handling as GetCode(Object): a local reference is created here and
			// released in finally after the virtual call.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "values.(Ljava/lang/Object;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}
	}

	/// <summary>
	/// Registered under the same Java class name, so a Java instance whose managed type is not
	/// known can be wrapped as this concrete type.
	/// </summary>
	[global::Android.Runtime.Register ("com/geocomply/internal/hasAppUsagePermission", DoNotGenerateAcw=true)]
	internal class HasAppUsagePermissionInvoker : HasAppUsagePermission {
		/// <summary>
		/// Its own peer-members table, keyed to the Invoker type, so ThresholdType reports the
		/// Invoker rather than the abstract base.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/hasAppUsagePermission", typeof (HasAppUsagePermissionInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps existing Java objects; there is no constructor here that creates a new Java
		/// instance.
		/// </summary>
		public HasAppUsagePermissionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='hasAppUsagePermission']/method[@name='getCode' and count(parameter)=1 and parameter[1][@type='java.lang.Object[]']]"
		[Register ("getCode", "([Ljava/lang/Object;)Ljava/lang/Object;", "GetGetCode_arrayLjava_lang_Object_Handler")]
		public override unsafe global::Java.Lang.Object? GetCode (params global::Java.Lang.Object?[]? p0)
		{
			// Implements the abstract overload by calling the Java method; a null p0 is handed to
			// NewArray as it stands.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "getCode.([Ljava/lang/Object;)Ljava/lang/Object;";
				try {
					// Dispatches through the Java object's own class, so the concrete Java
					// implementation runs.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Takes ownership of the returned local reference, so the wrapper releases it
					// and the caller must not.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			} finally {
				// After the call returns, element changes made by Java are copied back into p0,
				// and then the temporary Java array is released.
				if (p0 != null) {
					if (p0 != null) {
						global::Android.Runtime.JNIEnv.CopyArray<global::Java.Lang.Object> (native_p0, p0);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
					}
				}
				GC.KeepAlive (p0);
			}
		}
	}

}
