/*
 * Wraps a two-field Java pair whose type parameters F and S erase to Object, so both slots take
 * and return Java.Lang.Object. First and Second read and write the Java fields directly through
 * JNI field access rather than through accessor methods. A pair can be made with the constructor,
 * which creates the Java instance itself. It can also be made with the static Create factory,
 * which asks Java to build one and wraps the result. Both paths turn the arguments into temporary
 * local references and free them in finally blocks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Workmanager.Datatypes {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Pair']"
	[Register ("com/geocomply/workmanager/datatypes/Pair", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"F","S"})]
	public partial class Pair : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Pair']/field[@name='first']"
		[Register ("first")]
		public global::Java.Lang.Object First {
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceFields.GetObjectValue ("first.Ljava/lang/Object;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The value is turned into a temporary local reference for the field store. Once
				// SetValue returns, the Java field holds the object itself, so deleting the local
				// reference in finally does not clear the field.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("first.Ljava/lang/Object;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Pair']/field[@name='second']"
		[Register ("second")]
		public global::Java.Lang.Object Second {
			get {
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceFields.GetObjectValue ("second.Ljava/lang/Object;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("second.Ljava/lang/Object;", this, new JniObjectReference (local_value));
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Pair (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Pair']/constructor[@name='Pair' and count(parameter)=2 and parameter[1][@type='F'] and parameter[2][@type='S']]"
		[Register (".ctor", "(Ljava/lang/Object;Ljava/lang/Object;)V", "")]
		public unsafe Pair (global::Java.Lang.Object first, global::Java.Lang.Object second)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this peer, so a second
			// one is not made.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr local_first = JNIEnv.ToLocalJniHandle (first);
			IntPtr local_second = JNIEnv.ToLocalJniHandle (second);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (local_first);
				__args [1] = new JniArgumentValue (local_second);
				// Uses the runtime type rather than Pair, so a managed subclass gets an instance
				// of its own Java class. The handle is set between StartCreateInstance and
				// FinishCreateInstance, so the peer is already linked when the Java constructor
				// runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;Ljava/lang/Object;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (local_first);
				JNIEnv.DeleteLocalRef (local_second);
				// KeepAlive keeps the argument wrappers reachable until the JNI calls finish.
				// Without it they could be collected, and their Java references released, while
				// still in use.
				GC.KeepAlive (first);
				GC.KeepAlive (second);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='Pair']/method[@name='create' and count(parameter)=2 and parameter[1][@type='A'] and parameter[2][@type='B'] and count(typeArguments/typeArgument)=2 and typeArguments/typeArgument[1][@generic-type='A'] and typeArguments/typeArgument[2][@generic-type='B']]"
		[global::Java.Interop.JavaTypeParameters (new string [] {"A","B"})]
		[Register ("create", "(Ljava/lang/Object;Ljava/lang/Object;)Lcom/geocomply/workmanager/datatypes/Pair;", "")]
		public static unsafe global::Com.Geocomply.Workmanager.Datatypes.Pair Create (global::Java.Lang.Object a, global::Java.Lang.Object b)
		{
			// Unlike the constructor, here the Java side allocates the pair. The returned local
			// reference is handed to the wrapper with TransferLocalRef.
			IntPtr local_a = JNIEnv.ToLocalJniHandle (a);
			IntPtr local_b = JNIEnv.ToLocalJniHandle (b);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (local_a);
				__args [1] = new JniArgumentValue (local_b);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("create.(Ljava/lang/Object;Ljava/lang/Object;)Lcom/geocomply/workmanager/datatypes/Pair;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Pair> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (local_a);
				JNIEnv.DeleteLocalRef (local_b);
				GC.KeepAlive (a);
				GC.KeepAlive (b);
			}
		}

		// Shared by all members: it resolves the Java class by name and caches field and method
		// lookups keyed by name.signature strings.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/datatypes/Pair", typeof (Pair));
	}
}
