/*
 * Exposes a Java class's static string constants to .NET and wraps Java objects of that class as
 * the managed IResources interface. The abstract class reads each constant through the shared
 * peer-members table on every property access and turns the returned local reference into a .NET
 * string. The invoker checks a raw handle's Java type before base construction, keeps a global
 * reference to the object's runtime class for dispatch, and frees that reference on dispose.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Core
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.core']/class[@name='Resources']"
	[global::Android.Runtime.Register ("com/geocomply/core/Resources", DoNotGenerateAcw=true)]
	[Obsolete ("Use the 'Com.Geocomply.Core.IResources' type. This class will be removed in a future release.", false)]
	public abstract class Resources : global::Java.Lang.Object {

		/// <summary>
		/// Being internal, this constructor keeps code outside the assembly from subclassing or
		/// creating instances, so only the static properties can be used.
		/// </summary>
		internal Resources ()
		{
		}

		[Register ("LIBRARY_SDK_VERSION")]
		[Obsolete ("Use 'Com.Geocomply.Core.IResources.LibrarySdkVersion'. This class will be removed in a future release.", false)]
		public static string LibrarySdkVersion {
			get {
				// The lookup key joins the field name with the JNI type signature for
				// java.lang.String. Nothing is cached, so each get makes a new JNI call, and
				// TransferLocalRef hands the local reference to GetString to free once the string
				// is copied.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("LIBRARY_SDK_VERSION.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("MOCK_KEY_INDOOR")]
		[Obsolete ("Use 'Com.Geocomply.Core.IResources.MockKeyIndoor'. This class will be removed in a future release.", false)]
		public static string MockKeyIndoor {
			get {
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("MOCK_KEY_INDOOR.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("MOCK_PREFERENCES")]
		[Obsolete ("Use 'Com.Geocomply.Core.IResources.MockPreferences'. This class will be removed in a future release.", false)]
		public static string MockPreferences {
			get {
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("MOCK_PREFERENCES.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("PLATFORM")]
		[Obsolete ("Use 'Com.Geocomply.Core.IResources.Platform'. This class will be removed in a future release.", false)]
		public static string Platform {
			get {
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("PLATFORM.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SDK_OWN")]
		[Obsolete ("Use 'Com.Geocomply.Core.IResources.SdkOwn'. This class will be removed in a future release.", false)]
		public static string SdkOwn {
			get {
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("SDK_OWN.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Shared by every getter above; it resolves the Java class by name and looks up its static
		/// fields.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/geocomply/core/Resources", typeof (Resources));
	}

	/// <summary>
	/// Registered under the same Java class name, and DoNotGenerateAcw stops a Java callable
	/// wrapper from being generated for this invoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/geocomply/core/Resources", DoNotGenerateAcw=true)]
	internal class IResourcesInvoker : global::Java.Lang.Object, IResources {

		/// <summary>
		/// Global reference to the wrapped object's actual runtime class, which may be a subclass
		/// of the declared type returned by java_class_ref.
		/// </summary>
		nint class_ref;
		static nint java_class_ref {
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
		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime returns an existing peer for the handle or builds a new one, and transfer
		/// states who owns the handle.
		/// </summary>
		public static IResources? GetObject (nint handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IResources> (handle, transfer);
		}

		static nint Validate (nint handle)
		{
			// Runs as the base-constructor argument, so a handle of the wrong type throws before
			// the wrapper takes ownership; a java.lang.String handle, for example, fails with that
			// class name in the message.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.geocomply.core.Resources"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Resetting the field after the delete means a second Dispose skips DeleteGlobalRef.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IResourcesInvoker (nint handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference valid only in the current JNI frame, so it
			// is promoted to a global one and the local reference is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/core/Resources", typeof (IResourcesInvoker));
	}
}
