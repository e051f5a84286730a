/*
 * Exposes a Java key-value store class and its nested builder to managed code through JNI. Neither
 * managed type holds values of its own: each member forwards to a Java method or field, found by a
 * name-plus-signature string in a static member table, so the data lives only in the Java objects.
 * Strings, arrays and maps are converted to JNI local references before each call and released in
 * finally blocks. GC.KeepAlive keeps managed arguments reachable until the Java side has used
 * their handles. Callers chain Builder put calls, each of which returns a builder wrapper, then
 * call Build to get a Data, whose getters read values back by key.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager.Datatypes {
	/// <summary>
	/// <para>This class is used to store a mapping of key-value pairs.</para>
	/// </summary>
	/// <java-name>
	/// com/geocomply/workmanager/datatypes/Data
	/// </java-name>
	[global::Android.Runtime.Register ("com/geocomply/workmanager/datatypes/Data", DoNotGenerateAcw=true)]
	public sealed class Data : global::Java.Lang.Object {

		/// <summary>
		/// Reads the Java static field on every access, since nothing here caches it. The field
		/// read yields a local reference, and GetObject takes it over through TransferLocalRef, so
		/// this getter needs no separate release step.
		/// </summary>
		[global::Android.Runtime.Register ("EMPTY")]
		public static global::Com.Geocomply.Workmanager.Datatypes.Data Empty {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data> (_members.StaticFields.GetObjectValue ("EMPTY.Lcom/geocomply/workmanager/datatypes/Data;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the inherited class_ref with the JNI class handle of this binding's Java class,
		/// taken from _members. The handle is owned by _members, not by whoever reads this
		/// property.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the one static member table shared by all instances, so every wrapper resolves
		/// Java members against the same class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unknown reasons")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the Java class handle this wrapper stands for.
		/// ThresholdType below supplies the matching managed type.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unknown reasons")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type registered with _members, which is Data itself because the
		/// class is sealed.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unknown reasons")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The runtime reaches this path when GetObject
		/// has to create a wrapper, and transfer says whether the new wrapper takes over the passed
		/// reference or leaves it with the caller.
		/// </summary>
		internal Data (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Pairs the JNI class name with the managed Data type. Every member string used in this
		/// class, such as a method name followed by its signature, is resolved through this table.
		/// Each string must match the Java declaration exactly, or the lookup fails when the member
		/// is first called.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("com/geocomply/workmanager/datatypes/Data", typeof (Data));

		/// <summary>
		/// Builds a new Java Data from another one through the Java one-argument constructor. Base
		/// construction runs with a zero handle so that the Java object can be created below for
		/// the real runtime type.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/geocomply/workmanager/datatypes/Data;)V", "")]
		public unsafe Data (global::Com.Geocomply.Workmanager.Datatypes.Data? other) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java peer was already bound during base construction.
			// In that case the constructor keeps that peer and creates no second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One stack slot holds the single argument, so no heap array is allocated per
				// call. A null other is sent as a zero handle, which is a Java null, and the Java
				// constructor decides what to do with it.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				// Creation runs in three steps. StartCreateInstance allocates the Java object for
				// GetType(), SetHandle binds this wrapper to it and takes over the local
				// reference, and FinishCreateInstance runs the Java constructor with the same
				// argument slot.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/geocomply/workmanager/datatypes/Data;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/geocomply/workmanager/datatypes/Data;)V", this, __args);
			} finally {
				// Keeps other reachable until the Java constructor returns. Otherwise the
				// collector could reclaim that wrapper, and release its Java reference, while the
				// raw handle taken from it is still being passed.
				global::System.GC.KeepAlive (other);
			}
		}

		/// <summary>
		/// Each read calls Java getKeyValueMap and wraps the returned Map in a JavaDictionary that
		/// takes over the local reference. Whether the dictionary views the Data's contents or a
		/// copy of them depends on what the Java method returns.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> KeyValueMap {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getKeyValueMap' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getKeyValueMap", "()Ljava/util/Map;", "")]
			get {
				const string __id = "getKeyValueMap.()Ljava/util/Map;";
				try {
					// A null argument pointer is how a Java method that takes no parameters is
					// invoked.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='equals' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("equals", "(Ljava/lang/Object;)Z", "")]
		public sealed override unsafe bool Equals (global::Java.Lang.Object? o)
		{
			// Equality is decided by Java equals on the underlying Java objects, not by managed
			// reference identity. The override is sealed and GetHashCode also forwards to Java, so
			// the two agree with each other as long as the Java pair does.
			const string __id = "equals.(Ljava/lang/Object;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null o is sent as a zero handle, so Java equals receives null and produces the
				// result for that case.
				__args [0] = new JniArgumentValue ((o == null) ? IntPtr.Zero : ((global::Java.Lang.Object) o).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Holds o alive until Java equals has finished reading the handle taken from it.
				global::System.GC.KeepAlive (o);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("getBoolean", "(Ljava/lang/String;Z)Z", "")]
		public unsafe bool GetBoolean (string? key, bool defaultValue)
		{
			// defaultValue is sent to Java together with the key. Java chooses between the stored
			// value and this fallback, and the managed side does no lookup of its own.
			const string __id = "getBoolean.(Ljava/lang/String;Z)Z";
			// Converts key into a Java string local reference. The finally block deletes it on
			// every path, including when the Java call throws, so repeated lookups do not fill the
			// thread's local reference table.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (defaultValue);
				// The Boolean invoker matches the Z return type in the signature; a mismatched
				// invoker would misread the result.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getBooleanArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getBooleanArray", "(Ljava/lang/String;)[Z", "")]
		public unsafe bool[]? GetBooleanArray (string? key)
		{
			const string __id = "getBooleanArray.(Ljava/lang/String;)[Z";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetArray copies the Java boolean array into a new managed bool[] and releases
				// the returned local reference. A Java null result comes back as null, so callers
				// must check before indexing.
				return (bool[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (bool));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getDouble' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register ("getDouble", "(Ljava/lang/String;D)D", "")]
		public unsafe double GetDouble (string? key, double defaultValue)
		{
			// Follows the same pattern as GetBoolean with a double fallback. The value crosses JNI
			// as a raw jdouble in both directions, so no conversion or rounding happens.
			const string __id = "getDouble.(Ljava/lang/String;D)D";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (defaultValue);
				var __rm = _members.InstanceMethods.InvokeNonvirtualDoubleMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getDoubleArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getDoubleArray", "(Ljava/lang/String;)[D", "")]
		public unsafe double[]? GetDoubleArray (string? key)
		{
			const string __id = "getDoubleArray.(Ljava/lang/String;)[D";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The returned array is a managed copy, so writing to it does not change the
				// values held by the Java Data.
				return (double[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (double));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getFloat' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("getFloat", "(Ljava/lang/String;F)F", "")]
		public unsafe float GetFloat (string? key, float defaultValue)
		{
			// A float maps to JNI jfloat and is read with the Single invoker; the fallback travels
			// the same way in the second slot.
			const string __id = "getFloat.(Ljava/lang/String;F)F";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (defaultValue);
				var __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getFloatArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getFloatArray", "(Ljava/lang/String;)[F", "")]
		public unsafe float[]? GetFloatArray (string? key)
		{
			const string __id = "getFloatArray.(Ljava/lang/String;)[F";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Same copy-out as the other array getters: a fresh float[] on success, or null
				// when Java returns no array.
				return (float[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getInt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("getInt", "(Ljava/lang/String;I)I", "")]
		public unsafe int GetInt (string? key, int defaultValue)
		{
			// For example, GetInt("count", 0) sends a Java string for "count" and the int 0 in two
			// stack slots, then returns Java's jint unchanged as a C# int.
			const string __id = "getInt.(Ljava/lang/String;I)I";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (defaultValue);
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getIntArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getIntArray", "(Ljava/lang/String;)[I", "")]
		public unsafe int[]? GetIntArray (string? key)
		{
			const string __id = "getIntArray.(Ljava/lang/String;)[I";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Returns a new managed int[] each call, so two calls for the same key give two
				// separate arrays that compare unequal by reference.
				return (int[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getLong' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("getLong", "(Ljava/lang/String;J)J", "")]
		public unsafe long GetLong (string? key, long defaultValue)
		{
			// The Int64 invoker matches the J in the signature, so the full 64-bit value is
			// returned without truncation.
			const string __id = "getLong.(Ljava/lang/String;J)J";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (defaultValue);
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getLongArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getLongArray", "(Ljava/lang/String;)[J", "")]
		public unsafe long[]? GetLongArray (string? key)
		{
			const string __id = "getLongArray.(Ljava/lang/String;)[J";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Copies the Java long array out to a managed long[], or returns null for a Java
				// null.
				return (long[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (long));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getObject' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getObject", "(Ljava/lang/String;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public unsafe global::Java.Lang.Object? GetObject (string? key)
		{
			// The Java method is generic in T, as JavaTypeParameters notes. After erasure it
			// returns Object, so this wrapper returns Java.Lang.Object and callers must convert it
			// to the concrete Java type themselves.
			const string __id = "getObject.(Ljava/lang/String;)Ljava/lang/Object;";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject reuses or creates a managed wrapper for the returned reference and
				// takes ownership of the local reference. A Java null yields null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getString", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe string? GetString (string? key)
		{
			// Two local references exist during this call. The key is deleted in finally, and the
			// Java result is released by GetString after it is turned into a managed string, which
			// is null for a Java null.
			const string __id = "getString.(Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='getStringArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getStringArray", "(Ljava/lang/String;)[Ljava/lang/String;", "")]
		public unsafe string?[]? GetStringArray (string? key)
		{
			const string __id = "getStringArray.(Ljava/lang/String;)[Ljava/lang/String;";
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Each Java element becomes a managed string, and the outer array is a fresh copy;
				// a Java null array becomes null, which the nullable return type allows.
				return (string[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data']/method[@name='hashCode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("hashCode", "()I", "")]
		public sealed override unsafe int GetHashCode ()
		{
			// Forwards to Java hashCode, so the hash comes from the Java object and matches the
			// Java equals used by Equals above.
			const string __id = "hashCode.()I";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}
		/// <summary>
		/// <para>Builder for <see cref="Com.Geocomply.Workmanager.Datatypes.Data"/>.</para>
		/// </summary>
		/// <java-name>
		/// com/geocomply/workmanager/datatypes/Data$Builder
		/// </java-name>
		[global::Android.Runtime.Register ("com/geocomply/workmanager/datatypes/Data$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {

			/// <summary>
			/// The builder's own JNI class handle, owned by the builder's member table and separate
			/// from Data's.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the builder's static member table, shared by every builder wrapper.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unknown reasons")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Tells the base Java.Lang.Object which Java class this builder wrapper stands for.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unknown reasons")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports Builder as the managed type registered with the builder's member table.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Unknown reasons")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder. It is reached when GetObject needs a wrapper for a
			/// builder returned by a put call.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The Java name uses '$' for the nested class. Builder method strings are resolved
			/// against this table only, never against Data's.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =
				new XAPeerMembers ("com/geocomply/workmanager/datatypes/Data$Builder", typeof (Builder));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/constructor[@name='Data.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java peer is already bound, following the same rule as
				// Data's copy constructor.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// The ()V signature selects the no-argument Java constructor. null stands for
					// no arguments in both the start step and the finish step, with SetHandle
					// binding the wrapper between them.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Wraps the Java Data returned by build. Nothing here resets or disposes the builder,
			/// so later puts and Build calls still go to the same Java builder.
			/// </summary>
			[global::Android.Runtime.Register ("build", "()Lcom/geocomply/workmanager/datatypes/Data;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data? Build ()
			{
				const string __id = "build.()Lcom/geocomply/workmanager/datatypes/Data;";
				try {
					// The zero-argument call again passes a null argument pointer, and GetObject
					// takes over the returned local reference.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
			[global::Android.Runtime.Register ("put", "(Ljava/lang/String;Ljava/lang/Object;)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? Put (string? key, global::Java.Lang.Object? value)
			{
				// Stores an arbitrary Java object. Its existing handle is passed directly, so no
				// local reference is created for it and only the key needs deleting. A null value
				// is sent as a Java null, and the Java method decides whether that is accepted.
				const string __id = "put.(Ljava/lang/String;Ljava/lang/Object;)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The returned builder is wrapped through GetObject, which can return an
					// existing wrapper for the same Java object. This allows chains such as new
					// Builder().PutInt(a, 1).PutString(b, s).Build().
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
					// The key reference is released first, then value is kept alive until after
					// the Java call has read its handle.
					global::System.GC.KeepAlive (value);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putAll' and count(parameter)=1 and parameter[1][@type='com.geocomply.workmanager.datatypes.Data']]"
			[global::Android.Runtime.Register ("putAll", "(Lcom/geocomply/workmanager/datatypes/Data;)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutAll (global::Com.Geocomply.Workmanager.Datatypes.Data? data)
			{
				// Copies the entries of another Data through Java putAll. The argument goes as its
				// existing handle, so afterwards only KeepAlive is needed and no reference has to
				// be released.
				const string __id = "putAll.(Lcom/geocomply/workmanager/datatypes/Data;)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (data);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putAll' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
			[global::Android.Runtime.Register ("putAll", "(Ljava/util/Map;)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutAll (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? values)
			{
				const string __id = "putAll.(Ljava/util/Map;)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				// ToLocalJniHandle converts the managed dictionary into a local reference to a
				// Java map. The finally block deletes that reference once Java putAll has
				// returned.
				IntPtr native_values = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (values);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_values);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_values);
					// Keeps the managed dictionary reachable until the converted map has been
					// passed and read.
					global::System.GC.KeepAlive (values);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
			[global::Android.Runtime.Register ("putBoolean", "(Ljava/lang/String;Z)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutBoolean (string? key, bool value)
			{
				// Primitive values cross JNI directly in the second slot, so only the key string
				// needs a local reference and cleanup.
				const string __id = "putBoolean.(Ljava/lang/String;Z)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putBooleanArray' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean[]']]"
			[global::Android.Runtime.Register ("putBooleanArray", "(Ljava/lang/String;[Z)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutBooleanArray (string? key, bool[]? value)
			{
				const string __id = "putBooleanArray.(Ljava/lang/String;[Z)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				// NewArray copies the managed bool[] into a new Java boolean array local reference
				// before the call, because JNI cannot pass managed arrays directly.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (native_value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
					if (value != null) {
						// After the call, the Java array is copied back into value, so any change
						// the Java method made to the array it received also shows up in the
						// caller's array. Then the local reference is released. Both steps are
						// skipped when value is null.
						global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
					// Keeps the managed array alive through the copy-back.
					global::System.GC.KeepAlive (value);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putDouble' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='double']]"
			[global::Android.Runtime.Register ("putDouble", "(Ljava/lang/String;D)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutDouble (string? key, double value)
			{
				// Sends the double as a raw jdouble, with only the key needing a local reference.
				const string __id = "putDouble.(Ljava/lang/String;D)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putDoubleArray' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='double[]']]"
			[global::Android.Runtime.Register ("putDoubleArray", "(Ljava/lang/String;[D)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutDoubleArray (string? key, double[]? value)
			{
				const string __id = "putDoubleArray.(Ljava/lang/String;[D)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				// For example, PutDoubleArray(k, new[] {1.5, 2.5}) creates a two-element Java
				// double array and passes it with the key. Afterwards the two elements are copied
				// back into the same managed array, and both local references are deleted.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (native_value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
					if (value != null) {
						// The copy-back writes into the caller's array in place; its length is
						// unchanged, since the Java array was created from it.
						global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
					global::System.GC.KeepAlive (value);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putFloat' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='float']]"
			[global::Android.Runtime.Register ("putFloat", "(Ljava/lang/String;F)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutFloat (string? key, float value)
			{
				// Sends the float as a jfloat; the key is released in finally whether or not Java
				// throws.
				const string __id = "putFloat.(Ljava/lang/String;F)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putFloatArray' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='float[]']]"
			[global::Android.Runtime.Register ("putFloatArray", "(Ljava/lang/String;[F)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutFloatArray (string? key, float[]? value)
			{
				const string __id = "putFloatArray.(Ljava/lang/String;[F)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				// Converts the float[] to a Java float array local reference, which is released
				// after the copy-back below.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (native_value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
					if (value != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
					global::System.GC.KeepAlive (value);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putInt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("putInt", "(Ljava/lang/String;I)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutInt (string? key, int value)
			{
				// For example, PutInt("n", 7) sends a Java string for "n" and the jint 7, then
				// wraps the builder that Java returns.
				const string __id = "putInt.(Ljava/lang/String;I)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putIntArray' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int[]']]"
			[global::Android.Runtime.Register ("putIntArray", "(Ljava/lang/String;[I)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutIntArray (string? key, int[]? value)
			{
				const string __id = "putIntArray.(Ljava/lang/String;[I)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				// Converts the int[] to a Java int array for the call; the finally block copies it
				// back into the caller's array and releases it.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (native_value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
					if (value != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
					global::System.GC.KeepAlive (value);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putLong' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
			[global::Android.Runtime.Register ("putLong", "(Ljava/lang/String;J)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutLong (string? key, long value)
			{
				// Sends the full 64-bit value as a jlong, so large values such as long.MaxValue
				// reach Java without truncation.
				const string __id = "putLong.(Ljava/lang/String;J)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putLongArray' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long[]']]"
			[global::Android.Runtime.Register ("putLongArray", "(Ljava/lang/String;[J)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutLongArray (string? key, long[]? value)
			{
				const string __id = "putLongArray.(Ljava/lang/String;[J)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				// Converts the long[] to a Java long array; as with the other array puts,
				// copy-back and release happen only for a non-null value.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (native_value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
					if (value != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
					global::System.GC.KeepAlive (value);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("putString", "(Ljava/lang/String;Ljava/lang/String;)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutString (string? key, string? value)
			{
				// Both key and value become Java strings, so two local references are created and
				// both are deleted in finally. A null value is sent as a Java null.
				const string __id = "putString.(Ljava/lang/String;Ljava/lang/String;)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (native_value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Data.Builder']/method[@name='putStringArray' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String[]']]"
			[global::Android.Runtime.Register ("putStringArray", "(Ljava/lang/String;[Ljava/lang/String;)Lcom/geocomply/workmanager/datatypes/Data$Builder;", "")]
			public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data.Builder? PutStringArray (string? key, string?[]? value)
			{
				const string __id = "putStringArray.(Ljava/lang/String;[Ljava/lang/String;)Lcom/geocomply/workmanager/datatypes/Data$Builder;";
				IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
				// NewArray builds a Java String[] with one converted element for each managed
				// entry.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewArray (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_key);
					__args [1] = new JniArgumentValue (native_value);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
					if (value != null) {
						// The copy-back rewrites the caller's string?[] from the Java array after
						// the call, so an element the Java side replaced also replaces the managed
						// element.
						global::Android.Runtime.JNIEnv.CopyArray (native_value, value);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
					// Holds the managed array alive until the copy-back and release steps have
					// finished.
					global::System.GC.KeepAlive (value);
				}
			}

		}
	}
}
