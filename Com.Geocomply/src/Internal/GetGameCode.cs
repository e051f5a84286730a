/*
 * Exposes a Java class to .NET as a managed peer, so managed code can construct it and call its
 * Java methods through JNI. Each constructor and method follows the same pattern: it turns managed
 * arguments into JNI handles and packs them into a stack-allocated JniArgumentValue array in
 * signature order. It then invokes the Java member by its JNI signature through the shared
 * _members table, and in a finally block frees any local references it made and keeps the managed
 * arguments alive until the call returns. Object results come back as local references, and their
 * ownership is handed to a new managed wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Internal
{
    [Register("com/geocomply/internal/getGameCode", DoNotGenerateAcw = true)]
    public sealed class GetGameCode : SetUserPhoneNumber
    {
        /// <summary>
        /// Per-type table that binds the Java class name to this managed type. Every property and
        /// call below looks up its class handle and method IDs here, so the class string must match
        /// the one in the Register attribute.
        /// </summary>
        private static readonly JniPeerMembers _members =
            new XAPeerMembers("com/geocomply/internal/getGameCode", typeof(GetGameCode));

        /// <summary>
        /// Raw JNI class handle, read from the same peer entry that ThresholdClass returns.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns this type's own table, so inherited binding machinery resolves members against
        /// this Java class and not the base class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Like ThresholdType below, this points at this type's own peer entry rather than at
        /// SetUserPhoneNumber's.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Adopts a Java object that already exists instead of creating one; transfer tells the
        /// base whether this wrapper takes ownership of javaReference.
        /// </summary>
        internal GetGameCode(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object. The base is given IntPtr.Zero, so no handle exists until
        /// SetHandle runs below.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Ljava/util/Observer;)V", "")]
        public unsafe GetGameCode(Android.Content.Context p0, Java.Util.IObserver p1)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Landroid/content/Context;Ljava/util/Observer;)V";

            // If a handle is already set, the constructor returns without creating a second Java
            // instance.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // A null managed argument is passed to Java as a null reference (IntPtr.Zero).
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                // StartCreateInstance allocates the Java object. SetHandle then makes this wrapper
                // own the returned local reference, and only after that does FinishCreateInstance
                // run the Java constructor with args, so the constructor works on the object this
                // wrapper holds.
                var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Keeps the managed wrappers reachable until the native calls that use their raw
                // handles have finished.
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Same creation sequence as the two-argument constructor, with only the observer argument.
        /// </summary>
        [Register(".ctor", "(Ljava/util/Observer;)V", "")]
        public unsafe GetGameCode(Java.Util.IObserver p0)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Ljava/util/Observer;)V";

            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Calls the Java method nonvirtually. The two strings and the certificate list are turned
        /// into local references that this method owns and must free; the handles of p0 and p5 are
        /// only borrowed.
        /// </summary>
        [Register("BuildConfig", "(Lcom/geocomply/internal/setLicense;Ljava/lang/String;ILjava/lang/String;Ljava/util/List;Lcom/geocomply/internal/setEventListener;)V", "")]
        public unsafe void BuildConfig(ISetLicense p0, string p1, int p2, string p3, IList<Java.Security.Cert.X509Certificate> p4, ISetEventListener p5)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            // Copies the certificate list into a new Java list and gets back a local reference to
            // it.
            IntPtr native_p4 = JavaList<Java.Security.Cert.X509Certificate>.ToLocalJniHandle(p4);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[6];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(native_p1);
                // The int is passed by value, so it needs no conversion and no cleanup.
                args[2] = new JniArgumentValue(p2);
                args[3] = new JniArgumentValue(native_p3);
                args[4] = new JniArgumentValue(native_p4);
                args[5] = new JniArgumentValue(p5 == null ? IntPtr.Zero : p5.Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("BuildConfig.(Lcom/geocomply/internal/setLicense;Ljava/lang/String;ILjava/lang/String;Ljava/util/List;Lcom/geocomply/internal/setEventListener;)V", this, args);
            }
            finally
            {
                // Frees only the references created above. The borrowed handles of p0, p4 and p5
                // are not deleted; their wrappers are kept alive instead.
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p3);
                JNIEnv.DeleteLocalRef(native_p4);
                GC.KeepAlive(p0);
                GC.KeepAlive(p4);
                GC.KeepAlive(p5);
            }
        }

        /// <summary>
        /// Seals the base class's override and calls this Java class's implementation nonvirtually.
        /// The map and the three strings become local references owned here; the p4, p5 and p6
        /// handles are borrowed.
        /// </summary>
        [Register("CancelReason", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;Ljava/lang/String;Lcom/geocomply/internal/setUserPhoneNumber$values;Lcom/geocomply/internal/setLicense;Lcom/geocomply/interfaces/ILogger;)V", "")]
        public sealed override unsafe void CancelReason(string p0, global::System.Collections.Generic.IDictionary<string, string> p1, string p2, string p3, global::Com.Geocomply.Internal.SetUserPhoneNumber.Values p4, global::Com.Geocomply.Internal.ISetLicense p5, global::Com.Geocomply.Interfaces.ILogger p6)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // Copies the managed dictionary into a new Java map and gets back a local reference to
            // it.
            IntPtr native_p1 = JavaDictionary<string, string>.ToLocalJniHandle(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[7];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                args[2] = new JniArgumentValue(native_p2);
                args[3] = new JniArgumentValue(native_p3);
                args[4] = new JniArgumentValue(p4 == null ? IntPtr.Zero : p4.Handle);
                args[5] = new JniArgumentValue(p5 == null ? IntPtr.Zero : p5.Handle);
                args[6] = new JniArgumentValue(p6 == null ? IntPtr.Zero : p6.Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("CancelReason.(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;Ljava/lang/String;Lcom/geocomply/internal/setUserPhoneNumber$values;Lcom/geocomply/internal/setLicense;Lcom/geocomply/interfaces/ILogger;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                JNIEnv.DeleteLocalRef(native_p3);
                // The map's local reference is freed above, and p1 is also kept alive until the
                // call completes.
                GC.KeepAlive(p1);
                GC.KeepAlive(p4);
                GC.KeepAlive(p5);
                GC.KeepAlive(p6);
            }
        }

        /// <summary>
        /// Takes two strings and returns a Java object. Ownership of the returned local reference
        /// moves into the managed wrapper through TransferLocalRef, so the finally block must not
        /// delete it.
        /// </summary>
        [Register("getCode", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/Object;", "")]
        public unsafe Java.Lang.Object GetCode(string p0, string p1)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getCode.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/Object;", this, args);
                return Java.Lang.Object.GetObject<Java.Lang.Object>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Only the argument strings are freed here; the result handle now belongs to the
                // returned wrapper.
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Overload with fourteen strings and a string array. nativeStrings has 14 entries, so the
        /// loop fills args[0] to args[13] and the array goes in args[14]. Adding a string parameter
        /// means changing the stackalloc size, the array index and the signature together.
        /// </summary>
        [Register("getCode", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Ljava/lang/Object;", "")]
        public unsafe Java.Lang.Object GetCode(string p0, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11, string p12, string p13, string[] p14)
        {
            // Gathers the separate parameters so one loop can convert them, keeping the same order
            // as the JNI signature.
            var strings = new[] { p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13 };
            var nativeStrings = new IntPtr[strings.Length];
            for (int i = 0; i < strings.Length; i++)
                nativeStrings[i] = JNIEnv.NewString(strings[i]);
            // Creates a Java String[] that holds a copy of p14's elements.
            IntPtr native_p14 = JNIEnv.NewArray(p14);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[15];
                for (int i = 0; i < nativeStrings.Length; i++)
                    args[i] = new JniArgumentValue(nativeStrings[i]);
                args[14] = new JniArgumentValue(native_p14);
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getCode.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Ljava/lang/Object;", this, args);
                return Java.Lang.Object.GetObject<Java.Lang.Object>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                foreach (var handle in nativeStrings)
                    JNIEnv.DeleteLocalRef(handle);
                // Before the Java array is deleted, its elements are copied back into p14, so the
                // caller sees any changes Java made. This step is skipped when p14 is null.
                if (p14 != null)
                {
                    JNIEnv.CopyArray(native_p14, p14);
                    JNIEnv.DeleteLocalRef(native_p14);
                }
                GC.KeepAlive(p14);
            }
        }

        /// <summary>
        /// Every argument is already a Java peer, so nothing is converted or freed here. Keeping
        /// the arguments alive is enough, and the result handle moves into the returned wrapper.
        /// </summary>
        [Register("getCode", "(Ljava/net/HttpURLConnection;Lcom/geocomply/internal/setLicense;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;", "")]
        public sealed override unsafe global::Java.Lang.Object GetCode(global::Java.Net.HttpURLConnection p0, global::Com.Geocomply.Internal.ISetLicense p1, global::Com.Geocomply.Interfaces.ILogger p2)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getCode.(Ljava/net/HttpURLConnection;Lcom/geocomply/internal/setLicense;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;", this, args);
                return Java.Lang.Object.GetObject<Java.Lang.Object>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Same flow as the fourteen-string getCode, but with fifteen strings. The loop fills
        /// args[0] to args[14], the String[] goes in args[15], and p15 gets the Java array's
        /// contents copied back before the array is deleted.
        /// </summary>
        [Register("values", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Ljava/lang/Object;", "")]
        public unsafe Java.Lang.Object Values(string p0, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11, string p12, string p13, string p14, string[] p15)
        {
            var strings = new[] { p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14 };
            var nativeStrings = new IntPtr[strings.Length];
            for (int i = 0; i < strings.Length; i++)
                nativeStrings[i] = JNIEnv.NewString(strings[i]);
            IntPtr native_p15 = JNIEnv.NewArray(p15);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[16];
                for (int i = 0; i < nativeStrings.Length; i++)
                    args[i] = new JniArgumentValue(nativeStrings[i]);
                args[15] = new JniArgumentValue(native_p15);
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("values.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Ljava/lang/Object;", this, args);
                return Java.Lang.Object.GetObject<Java.Lang.Object>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                foreach (var handle in nativeStrings)
                    JNIEnv.DeleteLocalRef(handle);
                if (p15 != null)
                {
                    JNIEnv.CopyArray(native_p15, p15);
                    JNIEnv.DeleteLocalRef(native_p15);
                }
                GC.KeepAlive(p15);
            }
        }
    }
}
