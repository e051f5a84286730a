/*
 * Wraps a Java object that implements the DataCloneable interface so managed code can call its
 * clone method through JNI. The constructor checks the instance type first. It then holds a global
 * reference to the object's runtime class, which method lookups and ThresholdClass use and which
 * Dispose releases. Clone looks up the Java method ID on first use, caches it, and calls it on the
 * wrapped object. The static n_Clone path runs the other way, letting a Java caller reach a
 * managed Clone implementation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager.Datatypes {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/interface[@name='DataCloneable']"
	[Register ("com/geocomply/workmanager/datatypes/DataCloneable", DoNotGenerateAcw=true)]
	internal class IDataCloneableInvoker : global::Java.Lang.Object, IDataCloneable {

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new IDataCloneable? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDataCloneable> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle. A reference to an object that does
		/// not implement the interface is rejected with an InvalidCastException naming its actual
		/// class, instead of being wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.geocomply.workmanager.datatypes.DataCloneable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		IntPtr class_ref;

		public IDataCloneableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class is taken from the object itself rather than from the interface, so method
			// IDs resolve against the concrete implementation. The local reference is promoted to
			// a global one because it must outlive this call, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_clone;
#pragma warning disable 0169
		static Delegate GetCloneHandler ()
		{
			if (cb_clone == null)
				cb_clone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Clone);
			return cb_clone;
		}

		static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Geocomply.Workmanager.Datatypes.IDataCloneable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Clone ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_clone;
		public unsafe global::Java.Lang.Object Clone ()
		{
			// The method ID is looked up once per instance against class_ref and reused on every
			// later call.
			if (id_clone == IntPtr.Zero)
				id_clone = JNIEnv.GetMethodID (class_ref, "clone", "()Ljava/lang/Object;");
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_clone), JniHandleOwnership.TransferLocalRef)!;
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/datatypes/DataCloneable", typeof (IDataCloneableInvoker));
	}
}
