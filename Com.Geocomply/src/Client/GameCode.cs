/*
 * Exposes a Java enum to .NET by forwarding every member through JNI, with no enum data held on
 * the managed side. The one shared peer-member table resolves each Java method or field from a
 * name-and-signature string. Instance getters read a constant's integer code and game string, and
 * static methods look a constant up by code or name or list them all. Static properties read each
 * constant from its Java static field. Every Java result arrives as a local reference and is
 * handed over with TransferLocalRef, so the conversion call takes ownership of it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']"
    [global::Android.Runtime.Register("com/geocomply/client/GameCode", DoNotGenerateAcw=true)]
    public sealed class GameCode : global::Java.Lang.Enum {

		/// <summary>
		/// Binds this managed type to the Java class name, and every call below resolves through
		/// it. Each lookup string must match the Java member exactly: for example "getCode.()I"
		/// means a method taking no arguments and returning int.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/geocomply/client/GameCode", typeof (GameCode));
		
		internal static new IntPtr class_ref {
			get {
				// Raw JNI class handle taken from the same peer type that ThresholdClass reports.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base Java object this class's lookup table instead of a generic one.
			get { return _members; }
		}
		
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports this binding's own Java class handle to the base class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed counterpart of ThresholdClass, taken from the same shared table.
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// Wraps an existing Java reference, where transfer states who owns the handle. It is
		/// internal, so code outside this assembly obtains instances from the static members.
		/// </summary>
		internal GameCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/method[@name='getCode' and count(parameter)=0]"
		public unsafe int Code {
			[Register ("getCode", "()I", "")]
			get {
				const string __id = "getCode.()I";
			// The int comes back as a JNI primitive, so no reference has to be released.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/method[@name='getGame' and count(parameter)=0]"
		public unsafe string Game {
			[Register ("getGame", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getGame.()Ljava/lang/String;";
			// getGame returns a Java string as a local reference, and GetString turns it into a
			// managed string while taking over that reference through TransferLocalRef.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/method[@name='fromCode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromCode", "(I)Lcom/geocomply/client/GameCode;", "")]
		public static unsafe GameCode FromCode (int code)
		{
			unsafe {
				// A single stack-allocated argument slot holds the int code and lives only for
				// this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (code);
				const string __id = "fromCode.(I)Lcom/geocomply/client/GameCode;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned handle as a GameCode and takes ownership of the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/GameCode;", "")]
		public static unsafe GameCode ValueOf (string name)
		{
			// Converts the managed name into a Java string local reference, which the call needs
			// as its argument.
			var native_name = JNIEnv.NewString (name);
			// An unknown name makes the Java enum's valueOf throw, and the finally block still
			// runs in that case.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/geocomply/client/GameCode;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string whether the call returns or throws, so local
				// references do not pile up across repeated lookups.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/geocomply/client/GameCode;", "")]
		public static unsafe GameCode[] Values ()
		{
			const string __id = "values.()[Lcom/geocomply/client/GameCode;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Converts the returned Java array into a GameCode[] and takes over its local
				// reference.
				return (GameCode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (GameCode));
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='BINGO']"
		[Register ("BINGO")]
		public static GameCode Bingo {
			get {
				// Each read makes a fresh JNI static-field fetch, and nothing is cached here. The
				// lookup string joins the field name to its type signature, both of which must
				// match the Java class.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("BINGO.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='CASINO']"
		[Register ("CASINO")]
		public static GameCode Casino {
			get {
				// Same pattern as Bingo, with only the field name changing in the lookup string.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("CASINO.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='DFS']"
		[Register ("DFS")]
		public static GameCode Dfs {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("DFS.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='OTHER']"
		[Register ("OTHER")]
		public static GameCode Other {
			get {
				// Same pattern again, so a renamed Java field only needs this string updated.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("OTHER.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='P2P']"
		[Register ("P2P")]
		public static GameCode P2p {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("P2P.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='ROULETTE']"
		[Register ("ROULETTE")]
		public static GameCode Roulette {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("ROULETTE.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='SKILL_GAME']"
		[Register ("SKILL_GAME")]
		public static GameCode SkillGame {
			get {
				// The Java field name uses an underscore while the managed name does not, and only
				// the string must match Java.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("SKILL_GAME.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='SLOT']"
		[Register ("SLOT")]
		public static GameCode Slot {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("SLOT.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/class[@name='GameCode']/field[@name='SPORTS']"
		[Register ("SPORTS")]
		public static GameCode Sports {
			get {
				// Like the other constants, this returns a wrapper for whatever object the Java
				// static field currently holds.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GameCode> (_members.StaticFields.GetObjectValue ("SPORTS.Lcom/geocomply/client/GameCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
