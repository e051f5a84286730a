/*
 * Wraps a Java parameter object that carries a work item's UUID, its input Data, a set of string
 * tags and a run-attempt count. The public constructor creates the Java instance from those four
 * values. The read-only properties fetch each value back through a JNI method call on every
 * access. All constructor and method lookups go through the static _members table using
 * name.signature keys. The getters call the Java methods non-virtually, which runs this Java
 * class's own implementations; the managed class is sealed, so no override is bypassed.
 */
using Android.Runtime;
using Com.Geocomply.Workmanager.Datatypes;
using Java.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Com.Geocomply.Workmanager.Datatypes {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='WorkerParameters']"
	[Register ("com/geocomply/workmanager/datatypes/WorkerParameters", DoNotGenerateAcw=true)]
	public sealed partial class WorkerParameters : global::Java.Lang.Object {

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

		internal WorkerParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='WorkerParameters']/constructor[@name='WorkerParameters' and count(parameter)=4 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='com.geocomply.workmanager.datatypes.Data'] and parameter[3][@type='java.util.Collection&lt;java.lang.String&gt;'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Ljava/util/UUID;Lcom/geocomply/workmanager/datatypes/Data;Ljava/util/Collection;I)V", "")]
		public unsafe WorkerParameters (global::Java.Util.UUID? id, global::Com.Geocomply.Workmanager.Datatypes.Data? inputData, global::System.Collections.Generic.ICollection<string>? tags, int runAttemptCount)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so the constructor does not
			// create a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Tags is the only argument that needs a new Java object. The collection is turned
			// into a Java collection whose local reference is deleted in finally.
			IntPtr native_tags = JavaCollection<string>.ToLocalJniHandle (tags);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// id and inputData pass their existing handles directly, and null becomes a zero
				// handle, which is Java null. Since no new reference is taken, the GC.KeepAlive
				// calls below keep those wrappers alive until the constructor returns.
				__args [0] = new JniArgumentValue (id == null ? IntPtr.Zero : ((global::Java.Lang.Object) id).Handle);
				__args [1] = new JniArgumentValue (inputData == null ? IntPtr.Zero : inputData.Handle);
				__args [2] = new JniArgumentValue (native_tags);
				// runAttemptCount is passed as a plain Java int with no conversion, so a value of
				// 3 arrives as 3.
				__args [3] = new JniArgumentValue (runAttemptCount);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/UUID;Lcom/geocomply/workmanager/datatypes/Data;Ljava/util/Collection;I)V", ((object) this).GetType (), __args);
				// Handle is set before FinishCreateInstance runs the Java constructor, so the peer
				// is linked to its Java object during construction.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/UUID;Lcom/geocomply/workmanager/datatypes/Data;Ljava/util/Collection;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_tags);
				GC.KeepAlive (id);
				GC.KeepAlive (inputData);
				GC.KeepAlive (tags);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='WorkerParameters']/method[@name='getId' and count(parameter)=0]"
		public unsafe global::Java.Util.UUID Id {
			[Register ("getId", "()Ljava/util/UUID;", "")]
			get {
				const string __id = "getId.()Ljava/util/UUID;";
				// Id is marked non-null with the ! operator, while InputData below may return
				// null, matching the nullability each property declares.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='WorkerParameters']/method[@name='getInputData' and count(parameter)=0]"
		public unsafe global::Com.Geocomply.Workmanager.Datatypes.Data? InputData {
			[Register ("getInputData", "()Lcom/geocomply/workmanager/datatypes/Data;", "")]
			get {
				const string __id = "getInputData.()Lcom/geocomply/workmanager/datatypes/Data;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Workmanager.Datatypes.Data> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='WorkerParameters']/method[@name='getRunAttemptCount' and count(parameter)=0]"
		public unsafe int RunAttemptCount {
			[Register ("getRunAttemptCount", "()I", "")]
			get {
				const string __id = "getRunAttemptCount.()I";
				// The int comes back directly from the JNI call, so there is no handle to release.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.workmanager.datatypes']/class[@name='WorkerParameters']/method[@name='getTags' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.ICollection<string> Tags {
			[Register ("getTags", "()Ljava/util/Set;", "")]
			get {
				const string __id = "getTags.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Java declares getTags as returning a Set. The handle is wrapped as a JavaSet,
				// exposed through ICollection, and the wrapper takes ownership of the local
				// reference.
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Resolves the Java class by name once, for every instance and member of this type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/workmanager/datatypes/WorkerParameters", typeof (WorkerParameters));
	}
}
