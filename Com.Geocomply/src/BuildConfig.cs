/*
 * Exposes a Java class's build constants to C# and gives that class a managed peer. A static JNI
 * member table locates the Java class, and the override properties pass that table and its class
 * handle to the runtime's call dispatch. The public constructor creates a matching Java instance.
 * The constants are C# const values, so callers compile them into their own code and reading them
 * never crosses into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply']/class[@name='BuildConfig']"
	[global::Android.Runtime.RegisterAttribute ("com/geocomply/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		/// <summary>
		/// Per-type JNI member cache keyed by the Java class name. Every class handle and
		/// constructor call in this type goes through it, so the string must match the Java class
		/// exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/BuildConfig", typeof (BuildConfig));

		/// <summary>
		/// Raw handle of the Java class, read from the shared member cache rather than looked up
		/// again on each access.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Wraps a Java object that already exists, and no Java constructor runs. The transfer
		/// argument tells the runtime whether this wrapper takes over the passed reference.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already attached when a subclass or the runtime has bound this wrapper
			// to a Java object, and creating a second instance would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Creates the Java object through its no-argument constructor. The wrapper then adopts
			// the returned local reference as its handle, and the finish step links the managed
			// and Java sides. The handle must be set before the finish step runs.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply']/class[@name='BuildConfig']/field[@name='AUTO_TEST_MOCK_BACK_OFFICE']"
		[Register ("AUTO_TEST_MOCK_BACK_OFFICE")]
		public const bool AutoTestMockBackOffice = (bool) false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply']/class[@name='BuildConfig']/field[@name='AUTO_TEST_MOCK_INDOOR']"
		[Register ("AUTO_TEST_MOCK_INDOOR")]
		public const bool AutoTestMockIndoor = (bool) false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = (string) "releaseDexguard";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = (bool) false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply']/class[@name='BuildConfig']/field[@name='LIBRARY_PACKAGE_NAME']"
		[Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = (string) "com.geocomply";
	}
}
