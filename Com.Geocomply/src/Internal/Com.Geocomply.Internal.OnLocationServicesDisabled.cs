/*
 * Wraps a Java abstract class so managed code can read and write its static fields, call its
 * instance methods over JNI, and let managed subclasses override the virtual ones. Calls from
 * managed code go through the shared _members table, which finds each Java member by a
 * "javaName.signature" key. Calls from Java into an overriding managed subclass arrive at the
 * static n_* methods, which the runtime finds through the handler name in each Register attribute;
 * each Get...Handler builds its delegate once and caches it in a cb_* field.
 * OnLocationServicesDisabledInvoker gives the abstract class a concrete type that can wrap an
 * existing Java handle, and it supplies ValueOf(params) by dispatching into Java. Local references
 * made for arguments are deleted in finally blocks, and object arrays are copied back after each
 * call so element changes made on the other side show up in the caller's array.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java callable wrapper is emitted for this type itself,
	/// because the Java class already exists; JavaTypeParameters records the Java generic
	/// parameters, which the managed signatures erase to Java.Lang.Object.
	/// </summary>
	[global::Android.Runtime.Register ("com/geocomply/internal/onLocationServicesDisabled", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"Params", "Progress", "Result"})]
	public abstract class OnLocationServicesDisabled : global::Java.Lang.Object {
		// Each cb_* field caches one marshaling delegate; it stays null until its Get...Handler
		// runs, which happens only when a managed subclass overriding that method has its natives
		// registered.
		static Delegate? cb_BuildConfig;
		static Delegate? cb_BuildConfig_Z;
		static Delegate? cb_BuildConfig_Ljava_lang_Object_;
		static Delegate? cb_getCode_Ljava_lang_Object_;
		static Delegate? cb_valueOf;
		static Delegate? cb_valueOf_arrayLjava_lang_Object_;

		// Binds this managed type to the Java class by JNI name; every field read, constructor
		// call and method call in the abstract class resolves through this table.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/onLocationServicesDisabled", typeof (OnLocationServicesDisabled));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("valueOf", "([Ljava/lang/Object;)Ljava/lang/Object;", "GetValueOf_arrayLjava_lang_Object_Handler")]
		public abstract global::Java.Lang.Object? ValueOf (params global::Java.Lang.Object?[]? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/field[@name='clear']"
		[global::Android.Runtime.Register ("clear")]
		public static global::Java.Util.Concurrent.IExecutor? Clear {
			// The static field is looked up by "name.descriptor"; TransferLocalRef gives the
			// returned local reference to GetObject, so no separate delete is needed here.
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutor> (_members.StaticFields.GetObjectValue ("clear.Ljava/util/concurrent/Executor;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/field[@name='get']"
		[global::Android.Runtime.Register ("get")]
		public static unsafe global::System.Collections.Generic.IList<char>? Get {
			get {
				// Reads the Java char[] field and wraps it as an IList<char>, again handing
				// ownership of the local reference to the wrapper.
				return global::Android.Runtime.JavaArray<char>.FromJniHandle (_members.StaticFields.GetObjectValue ("get.[C").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle builds a new Java char array from the managed list, so the
				// field ends up referring to that array and not to the list.
				var __v = global::Android.Runtime.JavaArray<char>.ToLocalJniHandle (value);
				try {
					// The Invalid reference type only marks the handle's kind as unspecified;
					// SetValue needs just the raw handle to store it in the field.
					_members.StaticFields.SetValue ("get.[C", new global::Java.Interop.JniObjectReference (__v, global::Java.Interop.JniObjectReferenceType.Invalid));
				} finally {
					// Deleting the local reference is done after the store, because the field now
					// holds its own reference to the array; skipping it would leak a local slot on
					// each set.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__v);
				}
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/field[@name='getCustomFields']"
		[global::Android.Runtime.Register ("getCustomFields")]
		public static string? GetCustomFields {
			get {
				// The String field is converted to a managed string and the local reference is
				// released as part of the transfer.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("getCustomFields.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/field[@name='keySet']"
		[global::Android.Runtime.Register ("keySet")]
		public static char KeySet {
			get {
				// keySet is a primitive char, so it is read and written by value with no reference
				// handling.
				return _members.StaticFields.GetCharValue ("keySet.C");
			}
			set {
				_members.StaticFields.SetValue ("keySet.C", value);
			}
		}
		// Raw handle of the Java class, taken from _members; new hides the member of the same name
		// inherited from the base.
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Trimming doesn't currently support trimming values assigned to fields, properties, and array elements. https://github.com/dotnet/runtime/issues/100276")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lets the Java.Lang.Object machinery use this type's member table for lookups made on
			// instances of this class.
			get { return _members; }
		}
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Trimming doesn't currently support trimming values assigned to fields, properties, and array elements. https://github.com/dotnet/runtime/issues/100276")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, tells the invoke helpers which class is the binding's
			// own, so they can detect when this is a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Trimming doesn't currently support trimming values assigned to fields, properties, and array elements. https://github.com/dotnet/runtime/issues/100276")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// When GetType() differs from this type, virtual invokes are made non-virtually so
			// that base calls from an override reach the Java code instead of looping back through
			// the n_* callback.
			get { return _members.ManagedPeerType; }
		}
		// Wraps an existing Java object; transfer says whether this peer takes over the passed
		// reference or only borrows it.
		protected OnLocationServicesDisabled (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Maps the Java no-argument constructor; the empty handler means Java cannot call back
		// into a managed override of it.
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe OnLocationServicesDisabled () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java side created the object and the runtime is
			// building its managed peer; creating a second Java object then would leave one
			// without a peer.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass have its own Java class instantiated
			// instead of this one.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Registering the handle before FinishCreateInstance means the managed peer is known
			// while the Java constructor runs.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Name matches the third Register argument on BuildConfig(); the delegate is created on
		// first request and reused after.
		static Delegate GetBuildConfigHandler ()
		{
			if (cb_BuildConfig == null)
				cb_BuildConfig = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_BuildConfig));
			return cb_BuildConfig;
		}

		// Entry point for Java calls on a managed subclass; DoNotTransfer looks up the existing
		// peer without taking ownership of native__this, which JNI still owns, and the ! assumes
		// that peer exists.
		static void n_BuildConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Geocomply.Internal.OnLocationServicesDisabled __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnLocationServicesDisabled> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BuildConfig ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register ("BuildConfig", "()V", "GetBuildConfigHandler")]
		public virtual unsafe void BuildConfig ()
		{
			// Virtual dispatch runs the most-derived Java implementation, except for the
			// managed-subclass case handled through ThresholdType.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("BuildConfig.()V", this, null);
		}

		static Delegate GetBuildConfig_ZHandler ()
		{
			if (cb_BuildConfig_Z == null)
				cb_BuildConfig_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_Z (n_BuildConfig_Z));
			return cb_BuildConfig_Z;
		}

		// The managed override's bool is handed back to Java as the jboolean result.
		static bool n_BuildConfig_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Geocomply.Internal.OnLocationServicesDisabled __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnLocationServicesDisabled> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.BuildConfig (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='BuildConfig' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("BuildConfig", "(Z)Z", "GetBuildConfig_ZHandler")]
		public virtual unsafe bool BuildConfig (bool p0)
		{
			// "(Z)Z" is the JNI signature: one boolean in, a boolean out; the whole string is the
			// lookup key in _members.
			const string __id = "BuildConfig.(Z)Z";
			// Argument slots are stack-allocated, so they are valid only during this call and cost
			// no heap allocation.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		static Delegate GetBuildConfig_Ljava_lang_Object_Handler ()
		{
			if (cb_BuildConfig_Ljava_lang_Object_ == null)
				cb_BuildConfig_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_BuildConfig_Ljava_lang_Object_));
			return cb_BuildConfig_Ljava_lang_Object_;
		}

		static void n_BuildConfig_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Geocomply.Internal.OnLocationServicesDisabled __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnLocationServicesDisabled> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// p0 is null when Java passes null; otherwise the existing or a new wrapper is
			// returned without taking the reference.
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BuildConfig (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='BuildConfig' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("BuildConfig", "(Ljava/lang/Object;)V", "GetBuildConfig_Ljava_lang_Object_Handler")]
		public virtual unsafe void BuildConfig (global::Java.Lang.Object? p0)
		{
			const string __id = "BuildConfig.(Ljava/lang/Object;)V";
			// Makes a fresh local reference for the argument, or a zero handle when p0 is null.
			var native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps p0 reachable until the Java call returns, so its handle cannot
				// be released mid-call; the local reference is then deleted so repeated calls do
				// not fill the local reference table.
				global::System.GC.KeepAlive (p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='CancelReason' and count(parameter)=0]"
		[global::Android.Runtime.Register ("CancelReason", "()Z", "")]
		public unsafe bool CancelReason ()
		{
			// Register has no handler for CancelReason, so managed code cannot override it.
			const string __id = "CancelReason.()Z";
			// A non-virtual call always runs this class's Java implementation, even if the Java
			// object is a subclass that overrides it.
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		}

		// Handler for getCode; the Java name is lower-case while the managed method is GetCode,
		// and the Register attributes carry that mapping.
		static Delegate GetGetCode_Ljava_lang_Object_Handler ()
		{
			if (cb_getCode_Ljava_lang_Object_ == null)
				cb_getCode_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_GetCode_Ljava_lang_Object_));
			return cb_getCode_Ljava_lang_Object_;
		}

		static void n_GetCode_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Geocomply.Internal.OnLocationServicesDisabled __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnLocationServicesDisabled> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's call to the managed override; any exception or result handling is
			// left to the wrapper made by JNINativeWrapper.
			__this.GetCode (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='getCode' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("getCode", "(Ljava/lang/Object;)V", "GetGetCode_Ljava_lang_Object_Handler")]
		public virtual unsafe void GetCode (global::Java.Lang.Object? p0)
		{
			// Same reference lifetime pattern as BuildConfig(Object): new local reference, call,
			// KeepAlive, delete.
			const string __id = "getCode.(Ljava/lang/Object;)V";
			var native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetValueOfHandler ()
		{
			if (cb_valueOf == null)
				cb_valueOf = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ValueOf));
			return cb_valueOf;
		}

		// Java-to-managed entry for the no-argument valueOf, used only when a managed subclass
		// overrides ValueOf().
		static void n_ValueOf (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Geocomply.Internal.OnLocationServicesDisabled __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnLocationServicesDisabled> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ValueOf ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='valueOf' and count(parameter)=0]"
		[global::Android.Runtime.Register ("valueOf", "()V", "GetValueOfHandler")]
		public virtual unsafe void ValueOf ()
		{
			// "()V" selects the no-argument overload; the params ValueOf has a different signature
			// key.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("valueOf.()V", this, null);
		}

		static Delegate GetValueOf_arrayLjava_lang_Object_Handler ()
		{
			if (cb_valueOf_arrayLjava_lang_Object_ == null)
				cb_valueOf_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_ValueOf_arrayLjava_lang_Object_));
			return cb_valueOf_arrayLjava_lang_Object_;
		}

		// Callback for the abstract valueOf(Object...); every managed subclass must implement it,
		// so this is its route from Java.
		static IntPtr n_ValueOf_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Geocomply.Internal.OnLocationServicesDisabled __this = global::Java.Lang.Object.GetObject<global::Com.Geocomply.Internal.OnLocationServicesDisabled> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java array's elements into a new managed array; p0 is null when
			// Java passed null.
			global::Java.Lang.Object?[]? p0 = (global::Java.Lang.Object?[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			// The return value is converted to a new local reference first; Java takes over that
			// reference as the method's result.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ValueOf (p0));
			// Copying back writes any element changes made by the override into the Java array the
			// caller still holds; with a null array there is nothing to copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='values' and count(parameter)=2 and parameter[1][@type='java.util.concurrent.Executor'] and parameter[2][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("values", "(Ljava/util/concurrent/Executor;[Ljava/lang/Object;)V", "")]
		public unsafe void Values (global::Java.Util.Concurrent.IExecutor? p0, params global::Java.Lang.Object?[]? p1)
		{
			// Non-virtual, with no handler in Register, so managed code cannot override this
			// overload.
			const string __id = "values.(Ljava/util/concurrent/Executor;[Ljava/lang/Object;)V";
			// NewArray copies the managed elements into a new Java Object[]; for example,
			// Values(exec, a, b) sends a two-element array.
			var native_p1 = JNIEnv.NewArray (p1);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// The executor is passed by its existing handle with no new local reference; the
				// cast assumes the IExecutor is backed by a Java object.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) (object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				// Always runs this class's Java values implementation, not a subclass override.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				if (p1 != null) {
					// Copy-back happens before the delete: if Java replaced element 1 of the
					// two-element array with c, p1[1] becomes c's wrapper after the call.
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Both arguments stay reachable until here, so their handles stay valid for the
				// whole Java call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='values' and count(parameter)=1 and parameter[1][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("values", "([Ljava/lang/Object;)V", "")]
		public unsafe void Values (params global::Java.Lang.Object?[]? p0)
		{
			// Single-parameter overload; same array and copy-back rules as the executor overload.
			const string __id = "values.([Ljava/lang/Object;)V";
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				if (p0 != null) {
					// Skipped for a null p0, where no Java array was created and there is nothing
					// to copy or delete.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				global::System.GC.KeepAlive (p0);
			}
		}

	}

	/// <summary>
	/// Registered under the same Java class name, so a Java object of this class can be wrapped by
	/// this concrete type.
	/// </summary>
	[global::Android.Runtime.Register ("com/geocomply/internal/onLocationServicesDisabled", DoNotGenerateAcw=true)]
	internal class OnLocationServicesDisabledInvoker : Com.Geocomply.Internal.OnLocationServicesDisabled {

		/// <summary>
		/// Only wraps existing handles; it has no constructor that creates a Java object.
		/// </summary>
		public OnLocationServicesDisabledInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Its own member table is keyed on the Invoker type, so ThresholdType equals the runtime
		/// type and virtual calls on it go straight to Java.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/internal/onLocationServicesDisabled", typeof (OnLocationServicesDisabledInvoker));

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Trimming doesn't currently support trimming values assigned to fields, properties, and array elements. https://github.com/dotnet/runtime/issues/100276")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of the source method does not have matching annotations.", Justification = "Trimming doesn't currently support trimming values assigned to fields, properties, and array elements. https://github.com/dotnet/runtime/issues/100276")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Matches GetType() for Invoker instances, so no call is turned into a non-virtual
			// one.
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.internal']/class[@name='onLocationServicesDisabled']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.Object...']]"
		[global::Android.Runtime.Register ("valueOf", "([Ljava/lang/Object;)Ljava/lang/Object;", "GetValueOf_arrayLjava_lang_Object_Handler")]
		public override unsafe global::Java.Lang.Object? ValueOf (params global::Java.Lang.Object?[]? p0)
		{
			// Implements the abstract ValueOf by calling the Java object's own valueOf(Object...).
			const string __id = "valueOf.([Ljava/lang/Object;)Ljava/lang/Object;";
			var native_p0 = JNIEnv.NewArray (p0);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				// Abstract dispatch is always virtual, since the declaring class has no body to
				// call non-virtually.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// TransferLocalRef lets the returned wrapper own the result reference; a null Java
				// result gives null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null) {
					// Copies element changes made by the Java implementation back into p0 before
					// releasing the temporary Java array.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
