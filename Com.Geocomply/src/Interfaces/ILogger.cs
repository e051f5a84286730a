/*
 * Binds a Java logging interface with three callbacks and a nested Java enum, `Level`, with five
 * constants. The callbacks take a level or a Java exception plus flags and strings. The `Level`
 * wrapper reads its constants from Java static fields through one shared member table. Its
 * `ValueOf` and `Values` call the Java enum's static methods. Calls from Java into a C# logger go
 * through the invoker named in the interface's `Register` attribute.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Interfaces {
    [Register ("com/geocomply/interfaces/ILogger", "", "Com.Geocomply.Interfaces.ILoggerInvoker")]
    public interface ILogger : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// Go by the JNI signature, not the method name: it takes a `Level` and two strings and
        /// returns nothing.
        /// </summary>
        [Register ("BuildConfig", "(Lcom/geocomply/interfaces/ILogger$Level;Ljava/lang/String;Ljava/lang/String;)V", "GetBuildConfig_Lcom_geocomply_interfaces_ILogger_Level_Ljava_lang_String_Ljava_lang_String_Handler:Com.Geocomply.Interfaces.ILoggerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void BuildConfig (global::Com.Geocomply.Interfaces.ILogger.Level p0, string p1, string p2);

        /// <summary>
        /// Signature `(Level, boolean, String)` with a void return. Despite its name, it returns no
        /// value.
        /// </summary>
        [Register ("getCode", "(Lcom/geocomply/interfaces/ILogger$Level;ZLjava/lang/String;)V", "GetGetCode_Lcom_geocomply_interfaces_ILogger_Level_ZLjava_lang_String_Handler:Com.Geocomply.Interfaces.ILoggerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void GetCode (global::Com.Geocomply.Interfaces.ILogger.Level p0, bool p1, string p2);

        /// <summary>
        /// This is an instance callback on the logger interface and is unrelated to the static
        /// `Level.ValueOf`. It receives a Java exception, a flag and two strings.
        /// </summary>
        [Register ("valueOf", "(Ljava/lang/Exception;ZLjava/lang/String;Ljava/lang/String;)V", "GetValueOf_Ljava_lang_Exception_ZLjava_lang_String_Ljava_lang_String_Handler:Com.Geocomply.Interfaces.ILoggerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void ValueOf (global::Java.Lang.Exception p0, bool p1, string p2, string p3);

        /// <summary>
        /// Wrapper for the nested Java enum. Inside this class the property names `Error` and
        /// `Exception` would shadow same-named types, which is why other type references use
        /// `global::` qualified names.
        /// </summary>
        [Register ("com/geocomply/interfaces/ILogger$Level", DoNotGenerateAcw=true)]
        public sealed class Level : global::Java.Lang.Enum {

            [Register ("CRITICAL")]
            public static global::Com.Geocomply.Interfaces.ILogger.Level Critical {
                get {
                    // Each access performs a JNI static field read and wraps the result.
                    // `TransferLocalRef` gives the local reference to `GetObject` to release.
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger.Level> (members.StaticFields.GetObjectValue ("CRITICAL.Lcom/geocomply/interfaces/ILogger$Level;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register ("ERROR")]
            public static global::Com.Geocomply.Interfaces.ILogger.Level Error {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger.Level> (members.StaticFields.GetObjectValue ("ERROR.Lcom/geocomply/interfaces/ILogger$Level;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register ("EXCEPTION")]
            public static global::Com.Geocomply.Interfaces.ILogger.Level Exception {
                get {
                    // The property is named `Exception` to match the Java constant `EXCEPTION`. It
                    // returns a `Level`, not an exception type.
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger.Level> (members.StaticFields.GetObjectValue ("EXCEPTION.Lcom/geocomply/interfaces/ILogger$Level;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register ("INFO")]
            public static global::Com.Geocomply.Interfaces.ILogger.Level Info {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger.Level> (members.StaticFields.GetObjectValue ("INFO.Lcom/geocomply/interfaces/ILogger$Level;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register ("WARNING")]
            public static global::Com.Geocomply.Interfaces.ILogger.Level Warning {
                get {
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger.Level> (members.StaticFields.GetObjectValue ("WARNING.Lcom/geocomply/interfaces/ILogger$Level;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The member table for `Level`, keyed by the Java class name with its `$` nested-class
            /// separator. It must match the Java class exactly.
            /// </summary>
            private static readonly global::Java.Interop.JniPeerMembers members = new global::Android.Runtime.XAPeerMembers ("com/geocomply/interfaces/ILogger$Level", typeof (global::Com.Geocomply.Interfaces.ILogger.Level));

            internal static IntPtr class_ref => members.JniPeerType.PeerReference.Handle;

            /// <summary>
            /// Returns this type's member table so base-class JNI calls resolve against the `Level`
            /// class.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers => members;

            /// <summary>
            /// The runtime compares an instance's type with these to choose virtual or non-virtual
            /// JNI dispatch.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType => members.ManagedPeerType;

            /// <summary>
            /// Wraps an existing Java `Level` reference. It is internal, so only the binding
            /// creates instances.
            /// </summary>
            internal Level (IntPtr javaReference, JniHandleOwnership transfer) : base   (javaReference, transfer)
            {
            }


            [Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/interfaces/ILogger$Level;", "")]
            public static unsafe global::Com.Geocomply.Interfaces.ILogger.Level ValueOf (string name)
            {
                // The Java string is a local reference, released in `finally` even if `valueOf`
                // throws.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    // An unknown name makes Java's `valueOf` throw `IllegalArgumentException`,
                    // which surfaces in C# as a Java exception.
                    var __rm = members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/geocomply/interfaces/ILogger$Level;", __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Interfaces.ILogger.Level> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            [Register ("values", "()[Lcom/geocomply/interfaces/ILogger$Level;", "")]
            public static unsafe global::Com.Geocomply.Interfaces.ILogger.Level[] Values ()
            {
                // Copies the Java array into a managed `Level[]`. The null argument pointer fits
                // the parameterless `values` method.
                return (global::Com.Geocomply.Interfaces.ILogger.Level[]) JNIEnv.GetArray (members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/geocomply/interfaces/ILogger$Level;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Geocomply.Interfaces.ILogger.Level));
            }
        }
    }
}
