/*
 * Gives C# access to a second Java class in the bound library, again as a sealed managed peer with
 * only static fields: one char, one object and one int. Every property goes through the shared
 * _members table, which locates the Java class by its JNI name and resolves fields by name and
 * type signature, so reads and writes hit the Java static fields directly. The runtime creates
 * instances only by wrapping existing Java references. No Java wrapper is generated, so the class
 * must exist in the library.
 */
namespace Com.Geocomply.Internal
{
    /// <java-name>com/geocomply/internal/then</java-name>
    [global::Android.Runtime.Register("com/geocomply/internal/then", DoNotGenerateAcw = true)]
    public sealed class Then : global::Java.Lang.Object
    {
        /// <summary>
        /// JNI signature "C" is a Java char, a 16-bit UTF-16 code unit that maps one-to-one onto a
        /// C# char, so no conversion happens either way. The setter changes the Java field itself,
        /// visible to Java code immediately.
        /// </summary>
        [global::Android.Runtime.Register("getCode")]
        public static char GetCode
        {
            get
            {
                return _members.StaticFields.GetCharValue("getCode.C");
            }
            set
            {
                _members.StaticFields.SetValue("getCode.C", value);
            }
        }

        /// <summary>
        /// Read-only from C#: each access reads the object currently in the Java static field and
        /// wraps it. TransferLocalRef lets the wrapper take over and release the local reference. A
        /// null Java field yields null, so callers should check before use.
        /// </summary>
        [global::Android.Runtime.Register("valueOf")]
        public static global::Java.Lang.Object ValueOf
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(_members.StaticFields.GetObjectValue("valueOf.Ljava/lang/Object;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Int static field named values, handled the same way as in the sibling class. The ".I"
        /// suffix must match the Java declaration or the lookup fails at run time.
        /// </summary>
        [global::Android.Runtime.Register("values")]
        public static int Values
        {
            get
            {
                return _members.StaticFields.GetInt32Value("values.I");
            }
            set
            {
                _members.StaticFields.SetValue("values.I", value);
            }
        }

        /// <summary>
        /// JNI handle of the Java class, hiding the inherited member of the same name so code in
        /// this assembly gets this class's handle.
        /// </summary>
        internal static new nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns this class's member table, so operations inherited from Java.Lang.Object resolve
        /// against com/geocomply/internal/then.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Suppress Jni.Net build warning for JniPeerMembers-based trimming")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2057:Unrecognized value passed to the parameter 'type' of method 'System.Type.GetType(String)'.", Justification = "C# field refers to JNI field")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL3050:Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling.", Justification = "JniPeerMembers is trim safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Like ThresholdType, this comes from _members, so the base class sees a class handle and
        /// managed type consistent with the registration below.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Suppress Jni.Net build warning for JniPeerMembers-based trimming")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2057:Unrecognized value passed to the parameter 'type' of method 'System.Type.GetType(String)'.", Justification = "C# field refers to JNI field")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL3050:Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling.", Justification = "JniPeerMembers is trim safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Suppress Jni.Net build warning for JniPeerMembers-based trimming")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2057:Unrecognized value passed to the parameter 'type' of method 'System.Type.GetType(String)'.", Justification = "C# field refers to JNI field")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL3050:Calling members annotated with 'RequiresDynamicCodeAttribute' may break functionality when AOT compiling.", Justification = "JniPeerMembers is trim safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Runtime entry for wrapping an existing Java reference, with transfer saying who owns
        /// that reference afterwards. Being internal and the only constructor, it prevents C# code
        /// from creating fresh Java instances.
        /// </summary>
        internal Then(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Sole member table for this class, built on first type initialization from the JNI name
        /// and typeof(Then). Every field access above routes through it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/geocomply/internal/then", typeof(Then));
    }
}
