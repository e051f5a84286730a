/*
 * Exposes a Java class from the bound Android library to C# as a sealed managed peer whose whole
 * surface is three static fields. Each property reads or writes the live Java static field through
 * the shared _members table, which finds the Java class by its JNI name and resolves each field by
 * name plus type signature. Instances come only from the runtime wrapping an existing Java
 * reference. Because DoNotGenerateAcw is set, no Java wrapper is generated, so the Java class must
 * already exist in the library.
 */
namespace Com.Geocomply.Internal
{
    /// <java-name>com/geocomply/internal/setInitialDelay</java-name>
    [global::Android.Runtime.Register("com/geocomply/internal/setInitialDelay", DoNotGenerateAcw = true)]
    public sealed class SetInitialDelay : global::Java.Lang.Object
    {
        /// <summary>
        /// Read-only from C#: each get fetches the current object held in the Java static field of
        /// type java.lang.Object and wraps it as a managed peer. TransferLocalRef hands the local
        /// reference returned by the field read to the peer, so it is not leaked. A Java field
        /// holding null comes back as null.
        /// </summary>
        [global::Android.Runtime.Register("BuildConfig")]
        public static global::Java.Lang.Object BuildConfig
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(_members.StaticFields.GetObjectValue("BuildConfig.Ljava/lang/Object;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Maps to a Java int static field, where the ".I" after the name is the JNI type
        /// signature. Changing the C# type without changing that suffix would make the field lookup
        /// fail at run time. The setter writes straight into the Java field, so Java code sees the
        /// new value at once, with no managed copy kept here.
        /// </summary>
        [global::Android.Runtime.Register("getCode")]
        public static int GetCode
        {
            get
            {
                return _members.StaticFields.GetInt32Value("getCode.I");
            }
            set
            {
                _members.StaticFields.SetValue("getCode.I", value);
            }
        }

        /// <summary>
        /// Same pattern as GetCode for a separate int field named values; the two share only the
        /// class handle in _members.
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
        /// Raw JNI handle of the Java class as resolved by _members. The new modifier hides the
        /// base member of the same name, so code in this assembly gets this class's handle and not
        /// that of java.lang.Object.
        /// </summary>
        internal static new nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the base Java.Lang.Object machinery this class's member table, so inherited
        /// operations resolve against com/geocomply/internal/setInitialDelay and not a base class.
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
        /// Like ThresholdType below, this is drawn from _members, so the class handle and managed
        /// type the base class works with match the JNI name and typeof(SetInitialDelay) given
        /// there.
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
        /// Called by the runtime when a Java reference to this class must appear in C#; transfer
        /// says whether the new peer takes over the reference or makes its own. With no public
        /// constructor, C# code cannot create new Java instances of this class.
        /// </summary>
        internal SetInitialDelay(nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Single lookup table behind every member above, built when the type is first initialized.
        /// It pairs the JNI class name with typeof(SetInitialDelay), and all static field reads and
        /// writes go through it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/geocomply/internal/setInitialDelay", typeof(SetInitialDelay));
    }
}
