/*
 * Wraps a Java enum class so managed code can use it. Each static property reads one constant of
 * that enum through JNI. The instance members call Java methods on the constant they are invoked
 * on, and the static ones call methods on the class. All members share the single _members table,
 * which holds the JNI class reference and resolves fields and methods from encoded
 * "name.descriptor" strings. Results come back as local references that GetObject,
 * JNIEnv.GetString or JNIEnv.GetArray take over through TransferLocalRef. Nothing is cached in
 * managed fields, so every constant read and every Java method call goes to the Java runtime
 * again.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client
{
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']"
	[global::Android.Runtime.Register("com/geocomply/client/getMessage", DoNotGenerateAcw=true)]
	public sealed class GetMessage : global::Java.Lang.Enum
	{
		/// <summary>
		/// XAPeerMembers binds this table to the Java class named by its JNI path and to the
		/// managed type GetMessage. Every accessor below resolves its Java field or method through
		/// this one table. The JNI name must match the Java class exactly, and it repeats the value
		/// of the class's Register attribute; if they drift apart, the class lookup fails when the
		/// first member is touched.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/geocomply/client/getMessage", typeof (GetMessage));
		/// <summary>
		/// The new modifier hides the base class's class_ref. It exposes the JNI handle of this
		/// enum class taken from the shared table, the same handle ThresholdClass reports, so code
		/// that needs the raw class reference gets it without another lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The two attributes only keep this member out of debugger views and editor completion;
		/// they have no effect at run time. The override hands the shared _members table to the
		/// Java.Lang.Object base, so JNI calls the base makes on this peer resolve against this
		/// enum class and not a more general one.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Reports the Java class that matches this managed type. The binding base classes consult
		/// it together with ThresholdType when they make JNI calls on this peer. It reads the same
		/// peer type as class_ref, so both always agree.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// ManagedPeerType is the typeof(GetMessage) that was passed to XAPeerMembers, so this
		/// property reports GetMessage itself. Because the class is sealed, no managed subclass can
		/// change it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// The binding runtime uses this constructor to wrap an existing Java object reference.
		/// transfer says whether that reference is borrowed or taken over, for example
		/// TransferLocalRef. The constructor does nothing of its own and is internal, so managed
		/// code cannot create new constants with it; the Java enum alone fixes the set of
		/// instances.
		/// </summary>
		internal GetMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='ackMyIpSuccess']"
		[Register ("ackMyIpSuccess")]
		public static global::Com.Geocomply.Client.GetMessage AckMyIpSuccess {
			get {
				// GetObjectValue splits the string at its first dot. The part before it,
				// ackMyIpSuccess, is the Java field name, and the rest is the JNI type descriptor
				// of this enum class, so the field is looked up as a static object field of this
				// enum's type on the class held by _members.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("ackMyIpSuccess.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='addTag']"
		[Register ("addTag")]
		public static global::Com.Geocomply.Client.GetMessage AddTag {
			get {
				// The managed name AddTag differs from the Java name addTag only in case. The
				// lookup uses the string literal, and the Register attribute records the same Java
				// name, so renaming the property is harmless, while changing either Java-side name
				// breaks the binding.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("addTag.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='BaseFinalStageWorker']"
		[Register ("BaseFinalStageWorker")]
		public static global::Com.Geocomply.Client.GetMessage BaseFinalStageWorker {
			get {
				// Each read performs a fresh JNI static field read and a wrapper lookup; nothing
				// is stored in a managed field. A caller that compares against this constant
				// inside a loop can read it once into a local variable.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("BaseFinalStageWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='beginUniqueWork']"
		[Register ("beginUniqueWork")]
		public static global::Com.Geocomply.Client.GetMessage BeginUniqueWork {
			get {
				// TransferLocalRef hands the local reference from GetObjectValue over to
				// GetObject, which takes ownership and releases it. The handle must not be deleted
				// again here. Without that transfer, each read would leave a local reference
				// behind in the current JNI frame.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("beginUniqueWork.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='beginWith']"
		[Register ("beginWith")]
		public static global::Com.Geocomply.Client.GetMessage BeginWith {
			get {
				// If the Java static field held null, its handle would be zero and GetObject would
				// return null. A caller that cannot rule that out must check the result before
				// dereferencing it.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("beginWith.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='build']"
		[Register ("build")]
		public static global::Com.Geocomply.Client.GetMessage Build {
			get {
				// The first static lookup on the class makes JNI initialize the Java class if it
				// is not initialized yet. That runs its static initializer, which creates the enum
				// constants. A failure there surfaces as a Java exception from whichever property
				// or method is touched first.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("build.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='cancelAllWork']"
		[Register ("cancelAllWork")]
		public static global::Com.Geocomply.Client.GetMessage CancelAllWork {
			get {
				// A Java enum constant is a single object for the life of its class, so repeated
				// reads return references to the same Java instance. GetObject may hand back the
				// managed peer it has already registered for that instance instead of building a
				// new wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("cancelAllWork.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='cancelAllWorkByTag']"
		[Register ("cancelAllWorkByTag")]
		public static global::Com.Geocomply.Client.GetMessage CancelAllWorkByTag {
			get {
				// The lookup is keyed by a plain string, so the C# compiler cannot check it. A
				// typo such as cancelAllWorkbyTag would still compile and would fail only at run
				// time, with a Java NoSuchFieldError raised on the first read.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("cancelAllWorkByTag.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='cancelCurrentGeolocation']"
		[Register ("cancelCurrentGeolocation")]
		public static global::Com.Geocomply.Client.GetMessage CancelCurrentGeolocation {
			get {
				// To find out which constant a returned value is, call its Name(), inherited from
				// Java.Lang.Enum. It yields the Java field name, here cancelCurrentGeolocation,
				// which is more reliable than comparing managed wrapper references.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("cancelCurrentGeolocation.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='cancelUniqueWork']"
		[Register ("cancelUniqueWork")]
		public static global::Com.Geocomply.Client.GetMessage CancelUniqueWork {
			get {
				// The property is static and needs no receiver, so it can be read before any
				// GetMessage instance exists in managed code. It relies only on the class
				// reference held in _members.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("cancelUniqueWork.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='cancelWorkById']"
		[Register ("cancelWorkById")]
		public static global::Com.Geocomply.Client.GetMessage CancelWorkById {
			get {
				// The properties appear in alphabetical order of their Java names, which need not
				// match their declaration order in the Java enum. When declaration order matters,
				// use Ordinal() on a returned value, or Values().
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("cancelWorkById.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='cancelWorkContinuation']"
		[Register ("cancelWorkContinuation")]
		public static global::Com.Geocomply.Client.GetMessage CancelWorkContinuation {
			get {
				// The descriptor half of the literal, after the first dot, names this enum's own
				// class. GetObjectValue therefore expects an object-typed field of that class, and
				// a field with the same name but another type would not match.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("cancelWorkContinuation.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='clear']"
		[Register ("clear")]
		public static global::Com.Geocomply.Client.GetMessage Clear {
			get {
				// Clear is an enum constant, not an operation. Reading it calls nothing on the
				// Java side beyond the field read, plus class initialization on first use, and it
				// changes no state.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("clear.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='ClientDeviceConfigListenerNotFoundException']"
		[Register ("ClientDeviceConfigListenerNotFoundException")]
		public static global::Com.Geocomply.Client.GetMessage ClientDeviceConfigListenerNotFoundException {
			get {
				// Despite the Exception suffix in its name, this property returns a GetMessage
				// enum constant, not a throwable. Reading it throws nothing unless the field
				// lookup itself fails.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("ClientDeviceConfigListenerNotFoundException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='clone']"
		[Register ("clone")]
		public static global::Com.Geocomply.Client.GetMessage Clone {
			get {
				// Reading Clone returns the shared constant itself. No copy is made on either side
				// of the bridge.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("clone.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='CollectAppinfoDataWorker']"
		[Register ("CollectAppinfoDataWorker")]
		public static global::Com.Geocomply.Client.GetMessage CollectAppinfoDataWorker {
			get {
				// A constant with a Worker suffix is still just a GetMessage value. Reading it
				// schedules or starts nothing, since the getter performs only a static field read.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("CollectAppinfoDataWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='CollectDataFinalStageWorker']"
		[Register ("CollectDataFinalStageWorker")]
		public static global::Com.Geocomply.Client.GetMessage CollectDataFinalStageWorker {
			get {
				// Only the raw Handle of the JniObjectReference returned by GetObjectValue is
				// passed on. From that point GetObject, not this getter, is responsible for the
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("CollectDataFinalStageWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='CollectNetStatsWorker']"
		[Register ("CollectNetStatsWorker")]
		public static global::Com.Geocomply.Client.GetMessage CollectNetStatsWorker {
			get {
				// These properties are not compile-time constants, so they cannot serve as case
				// labels in a C# switch. Match on Name() or Ordinal() of the value instead, or
				// test with an if chain.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("CollectNetStatsWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='CollectOtherDataWorker']"
		[Register ("CollectOtherDataWorker")]
		public static global::Com.Geocomply.Client.GetMessage CollectOtherDataWorker {
			get {
				// JNI matches field names case-sensitively. CollectOtherDataWorker and
				// collectOtherDataWorker would be distinct fields, so the capitals in the literal
				// must match the Java declaration exactly.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("CollectOtherDataWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='CollectRootDataWorker']"
		[Register ("CollectRootDataWorker")]
		public static global::Com.Geocomply.Client.GetMessage CollectRootDataWorker {
			get {
				// The value returned here may be the same managed object that another caller
				// already holds. Disposing it can release the Java reference under that other
				// holder, so values obtained from these properties should not be disposed
				// casually.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("CollectRootDataWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='combine']"
		[Register ("combine")]
		public static global::Com.Geocomply.Client.GetMessage Combine {
			get {
				// The Register attribute above ties this property to the Java field combine for
				// the binding runtime and tools. The literal passed here is what actually performs
				// the lookup, so the two must name the same field.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("combine.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='CombineContinuationsWorker']"
		[Register ("CombineContinuationsWorker")]
		public static global::Com.Geocomply.Client.GetMessage CombineContinuationsWorker {
			get {
				// If the Java side throws while the field is read, for example during class
				// initialization, the error reaches the caller as a managed exception from this
				// getter, not as a null result.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("CombineContinuationsWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='create']"
		[Register ("create")]
		public static global::Com.Geocomply.Client.GetMessage Create {
			get {
				// Reading Create constructs nothing. The only constructor of GetMessage is
				// internal and merely wraps an existing Java reference.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("create.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='CreateCarbonGeoPackageWorker']"
		[Register ("CreateCarbonGeoPackageWorker")]
		public static global::Com.Geocomply.Client.GetMessage CreateCarbonGeoPackageWorker {
			get {
				// Two reads of this property are separate JNI round trips and need not yield the
				// same managed wrapper object. ReferenceEquals is therefore not a sound test for
				// this constant; compare Name() instead.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("CreateCarbonGeoPackageWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='Data']"
		[Register ("Data")]
		public static global::Com.Geocomply.Client.GetMessage Data {
			get {
				// Data carries no payload of its own; it yields an enum constant like the rest.
				// Values tied to a constant are read through the instance members further down,
				// such as Code, which call Java methods on that constant.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("Data.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='DataCloneable']"
		[Register ("DataCloneable")]
		public static global::Com.Geocomply.Client.GetMessage DataCloneable {
			get {
				// When these values are used as dictionary keys, keying by Name() or Ordinal()
				// avoids depending on how managed wrappers hash and compare.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("DataCloneable.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='DependenciesNotFoundException']"
		[Register ("DependenciesNotFoundException")]
		public static global::Com.Geocomply.Client.GetMessage DependenciesNotFoundException {
			get {
				// The wrapper returned here keeps its own Java reference, unlike the local
				// reference it was built from. It can be stored in a field and used later, outside
				// the frame that read it.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("DependenciesNotFoundException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='DisabledBluetoothException']"
		[Register ("DisabledBluetoothException")]
		public static global::Com.Geocomply.Client.GetMessage DisabledBluetoothException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("DisabledBluetoothException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='DisabledIndoorGeolocationException']"
		[Register ("DisabledIndoorGeolocationException")]
		public static global::Com.Geocomply.Client.GetMessage DisabledIndoorGeolocationException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("DisabledIndoorGeolocationException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='doWork']"
		[Register ("doWork")]
		public static global::Com.Geocomply.Client.GetMessage DoWork {
			get {
				// DoWork is a constant and runs no work; the getter only reads the doWork field.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("doWork.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='EncryptRequestException']"
		[Register ("EncryptRequestException")]
		public static global::Com.Geocomply.Client.GetMessage EncryptRequestException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("EncryptRequestException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='enqueue']"
		[Register ("enqueue")]
		public static global::Com.Geocomply.Client.GetMessage Enqueue {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("enqueue.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='equals']"
		[Register ("equals")]
		public static global::Com.Geocomply.Client.GetMessage Equals {
			get {
				// Despite its name, Equals is a static property that returns the equals constant
				// of the Java enum. It takes no argument and performs no comparison.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("equals.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='Error']"
		[Register ("Error")]
		public static global::Com.Geocomply.Client.GetMessage Error {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("Error.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='ErrorMessages']"
		[Register ("ErrorMessages")]
		public static global::Com.Geocomply.Client.GetMessage ErrorMessages {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("ErrorMessages.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='ExistingWorkPolicy']"
		[Register ("ExistingWorkPolicy")]
		public static global::Com.Geocomply.Client.GetMessage ExistingWorkPolicy {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("ExistingWorkPolicy.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='failure']"
		[Register ("failure")]
		public static global::Com.Geocomply.Client.GetMessage Failure {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("failure.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GCIsolatedSecurityService']"
		[Register ("GCIsolatedSecurityService")]
		public static global::Com.Geocomply.Client.GetMessage GCIsolatedSecurityService {
			get {
				// The property type is GetMessage because the generic argument to GetObject names
				// it. The result is wrapped as this type whatever the Java constant is called.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GCIsolatedSecurityService.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClient']"
		[Register ("GeoComplyClient")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClient {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClient.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientBluetoothListener']"
		[Register ("GeoComplyClientBluetoothListener")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientBluetoothListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientBluetoothListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientBootBroadcastReceiver']"
		[Register ("GeoComplyClientBootBroadcastReceiver")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientBootBroadcastReceiver {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientBootBroadcastReceiver.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientBroadcastReceiver']"
		[Register ("GeoComplyClientBroadcastReceiver")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientBroadcastReceiver {
			get {
				// Reading this constant registers no broadcast receiver and touches no Android
				// component; only the enum field is read.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientBroadcastReceiver.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientDeviceConfigListener']"
		[Register ("GeoComplyClientDeviceConfigListener")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientDeviceConfigListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientDeviceConfigListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientException']"
		[Register ("GeoComplyClientException")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientGeolocationCancellationListener']"
		[Register ("GeoComplyClientGeolocationCancellationListener")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientGeolocationCancellationListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientGeolocationCancellationListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientIpChangeListener']"
		[Register ("GeoComplyClientIpChangeListener")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientIpChangeListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientIpChangeListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientListener']"
		[Register ("GeoComplyClientListener")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientListener {
			get {
				// A Listener suffix does not make this an interface or callback here. The value is
				// an enum constant and cannot be registered as a listener.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientLogListener']"
		[Register ("GeoComplyClientLogListener")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientLogListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientLogListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeoComplyClientStopUpdatingListener']"
		[Register ("GeoComplyClientStopUpdatingListener")]
		public static global::Com.Geocomply.Client.GetMessage GeoComplyClientStopUpdatingListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeoComplyClientStopUpdatingListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeolocationInProgressException']"
		[Register ("GeolocationInProgressException")]
		public static global::Com.Geocomply.Client.GetMessage GeolocationInProgressException {
			get {
				// Reading this constant throws nothing and says nothing about any geolocation
				// currently running; it is a fixed enum value.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeolocationInProgressException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='GeorequestXMLOmittedException']"
		[Register ("GeorequestXMLOmittedException")]
		public static global::Com.Geocomply.Client.GetMessage GeorequestXMLOmittedException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("GeorequestXMLOmittedException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='get']"
		[Register ("get")]
		public static global::Com.Geocomply.Client.GetMessage Get {
			get {
				// Get takes no key or index; it is a parameterless static read of the get
				// constant.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("get.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getApplicationContext']"
		[Register ("getApplicationContext")]
		public static global::Com.Geocomply.Client.GetMessage GetApplicationContext {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getApplicationContext.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getBoolean']"
		[Register ("getBoolean")]
		public static global::Com.Geocomply.Client.GetMessage GetBoolean {
			get {
				// GetBoolean reads a constant and fetches no boolean. Like the other get-prefixed
				// properties, its name comes from the Java field it binds.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getBoolean.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getBooleanArray']"
		[Register ("getBooleanArray")]
		public static global::Com.Geocomply.Client.GetMessage GetBooleanArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getBooleanArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getCode']"
		[Register ("getCode")]
		public static global::Com.Geocomply.Client.GetMessage GetCode {
			get {
				// GetCode is the constant whose Java field is named getCode. The Java method
				// getCode itself is reached through the Code property further down, on a constant
				// value.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getCode.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getCurrentUserSessionID']"
		[Register ("getCurrentUserSessionID")]
		public static global::Com.Geocomply.Client.GetMessage GetCurrentUserSessionID {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getCurrentUserSessionID.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getCustomFields']"
		[Register ("getCustomFields")]
		public static global::Com.Geocomply.Client.GetMessage GetCustomFields {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getCustomFields.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getDeviceConfigEventListener']"
		[Register ("getDeviceConfigEventListener")]
		public static global::Com.Geocomply.Client.GetMessage GetDeviceConfigEventListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getDeviceConfigEventListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getDouble']"
		[Register ("getDouble")]
		public static global::Com.Geocomply.Client.GetMessage GetDouble {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getDouble.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getDoubleArray']"
		[Register ("getDoubleArray")]
		public static global::Com.Geocomply.Client.GetMessage GetDoubleArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getDoubleArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getEventListener']"
		[Register ("getEventListener")]
		public static global::Com.Geocomply.Client.GetMessage GetEventListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getEventListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getFloat']"
		[Register ("getFloat")]
		public static global::Com.Geocomply.Client.GetMessage GetFloat {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getFloat.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getFloatArray']"
		[Register ("getFloatArray")]
		public static global::Com.Geocomply.Client.GetMessage GetFloatArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getFloatArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getGeolocationReason']"
		[Register ("getGeolocationReason")]
		public static global::Com.Geocomply.Client.GetMessage GetGeolocationReason {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getGeolocationReason.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getId']"
		[Register ("getId")]
		public static global::Com.Geocomply.Client.GetMessage GetId {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getId.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getInputData']"
		[Register ("getInputData")]
		public static global::Com.Geocomply.Client.GetMessage GetInputData {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getInputData.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getInstance']"
		[Register ("getInstance")]
		public static global::Com.Geocomply.Client.GetMessage GetInstance {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getInstance.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getInt']"
		[Register ("getInt")]
		public static global::Com.Geocomply.Client.GetMessage GetInt {
			get {
				// GetInt returns a GetMessage constant, not an int. An integer from a constant is
				// obtained by calling Code or FromCode on the returned value.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getInt.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getIntArray']"
		[Register ("getIntArray")]
		public static global::Com.Geocomply.Client.GetMessage GetIntArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getIntArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getKeyValueMap']"
		[Register ("getKeyValueMap")]
		public static global::Com.Geocomply.Client.GetMessage GetKeyValueMap {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getKeyValueMap.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getLogEventListener']"
		[Register ("getLogEventListener")]
		public static global::Com.Geocomply.Client.GetMessage GetLogEventListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getLogEventListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getLong']"
		[Register ("getLong")]
		public static global::Com.Geocomply.Client.GetMessage GetLong {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getLong.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getLongArray']"
		[Register ("getLongArray")]
		public static global::Com.Geocomply.Client.GetMessage GetLongArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getLongArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getMessage']"
		[Register ("getMessage")]
		public static global::Com.Geocomply.Client.GetMessage aGetMessage {
			get {
				// C# does not allow a member to share its enclosing type's name, so this
				// property's managed name differs from GetMessage. The literal and the Register
				// attribute still use the Java field name getMessage.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getMessage.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getObject']"
		[Register ("getObject")]
		public static global::Com.Geocomply.Client.GetMessage GetObject {
			get {
				// The global::Java.Lang.Object prefix makes clear which GetObject is called: the
				// library's generic method, not the static property named GetObject declared in
				// this class.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getObject.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getOutputData']"
		[Register ("getOutputData")]
		public static global::Com.Geocomply.Client.GetMessage GetOutputData {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getOutputData.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getReason']"
		[Register ("getReason")]
		public static global::Com.Geocomply.Client.GetMessage GetReason {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getReason.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getReasonCode']"
		[Register ("getReasonCode")]
		public static global::Com.Geocomply.Client.GetMessage GetReasonCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getReasonCode.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getRequestUUID']"
		[Register ("getRequestUUID")]
		public static global::Com.Geocomply.Client.GetMessage GetRequestUUID {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getRequestUUID.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getRunAttemptCount']"
		[Register ("getRunAttemptCount")]
		public static global::Com.Geocomply.Client.GetMessage GetRunAttemptCount {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getRunAttemptCount.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getState']"
		[Register ("getState")]
		public static global::Com.Geocomply.Client.GetMessage GetState {
			get {
				// GetState reads a constant and inspects no state; the result is the same enum
				// value on every read.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getState.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getString']"
		[Register ("getString")]
		public static global::Com.Geocomply.Client.GetMessage GetString {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getString.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getStringArray']"
		[Register ("getStringArray")]
		public static global::Com.Geocomply.Client.GetMessage GetStringArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getStringArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getStringId']"
		[Register ("getStringId")]
		public static global::Com.Geocomply.Client.GetMessage GetStringId {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getStringId.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getTags']"
		[Register ("getTags")]
		public static global::Com.Geocomply.Client.GetMessage GetTags {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getTags.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getUserId']"
		[Register ("getUserId")]
		public static global::Com.Geocomply.Client.GetMessage GetUserId {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getUserId.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getUserPhoneNumber']"
		[Register ("getUserPhoneNumber")]
		public static global::Com.Geocomply.Client.GetMessage GetUserPhoneNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getUserPhoneNumber.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getWorkInfosLiveData']"
		[Register ("getWorkInfosLiveData")]
		public static global::Com.Geocomply.Client.GetMessage GetWorkInfosLiveData {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getWorkInfosLiveData.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='getWorkSpec']"
		[Register ("getWorkSpec")]
		public static global::Com.Geocomply.Client.GetMessage GetWorkSpec {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("getWorkSpec.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='hasAppUsagePermission']"
		[Register ("hasAppUsagePermission")]
		public static global::Com.Geocomply.Client.GetMessage HasAppUsagePermission {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("hasAppUsagePermission.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='hashCode']"
		[Register ("hashCode")]
		public static global::Com.Geocomply.Client.GetMessage HashCode {
			get {
				// Returns the hashCode constant; no hash is computed, and the result is not an
				// int.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("hashCode.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='IncompatibleTargetSDKVersionException']"
		[Register ("IncompatibleTargetSDKVersionException")]
		public static global::Com.Geocomply.Client.GetMessage IncompatibleTargetSDKVersionException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("IncompatibleTargetSDKVersionException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='init']"
		[Register ("init")]
		public static global::Com.Geocomply.Client.GetMessage Init {
			get {
				// Init initializes nothing on the managed side. Only the first read of any
				// constant or method can trigger Java class initialization.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("init.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='IntervalWarmUpLocationProvidersWorker']"
		[Register ("IntervalWarmUpLocationProvidersWorker")]
		public static global::Com.Geocomply.Client.GetMessage IntervalWarmUpLocationProvidersWorker {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("IntervalWarmUpLocationProvidersWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='invalidateUserSession']"
		[Register ("invalidateUserSession")]
		public static global::Com.Geocomply.Client.GetMessage InvalidateUserSession {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("invalidateUserSession.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='InvalidLicenseFormatException']"
		[Register ("InvalidLicenseFormatException")]
		public static global::Com.Geocomply.Client.GetMessage InvalidLicenseFormatException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("InvalidLicenseFormatException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='IpError']"
		[Register ("IpError")]
		public static global::Com.Geocomply.Client.GetMessage IpError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("IpError.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='isFinished']"
		[Register ("isFinished")]
		public static global::Com.Geocomply.Client.GetMessage IsFinished {
			get {
				// This is not a boolean. The result is a GetMessage constant, so using it as a
				// condition means comparing it with another constant, for example through Name().
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("isFinished.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='isGeolocationInProgress']"
		[Register ("isGeolocationInProgress")]
		public static global::Com.Geocomply.Client.GetMessage IsGeolocationInProgress {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("isGeolocationInProgress.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='isLocationServicesEnabled']"
		[Register ("isLocationServicesEnabled")]
		public static global::Com.Geocomply.Client.GetMessage IsLocationServicesEnabled {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("isLocationServicesEnabled.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='isMyIpServiceRunning']"
		[Register ("isMyIpServiceRunning")]
		public static global::Com.Geocomply.Client.GetMessage IsMyIpServiceRunning {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("isMyIpServiceRunning.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='isNeedRetry']"
		[Register ("isNeedRetry")]
		public static global::Com.Geocomply.Client.GetMessage IsNeedRetry {
			get {
				// IsNeedRetry is a constant, not a query; the answer to any retry question is not
				// computed by reading it.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("isNeedRetry.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='isStopped']"
		[Register ("isStopped")]
		public static global::Com.Geocomply.Client.GetMessage IsStopped {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("isStopped.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='isUpdating']"
		[Register ("isUpdating")]
		public static global::Com.Geocomply.Client.GetMessage IsUpdating {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("isUpdating.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='IsUpdatingLocationException']"
		[Register ("IsUpdatingLocationException")]
		public static global::Com.Geocomply.Client.GetMessage IsUpdatingLocationException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("IsUpdatingLocationException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='isUsed']"
		[Register ("isUsed")]
		public static global::Com.Geocomply.Client.GetMessage IsUsed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("isUsed.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='keySet']"
		[Register ("keySet")]
		public static global::Com.Geocomply.Client.GetMessage KeySet {
			get {
				// KeySet reads a single constant and returns no collection. To list every
				// constant, use Values().
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("keySet.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='NetworkConnectionException']"
		[Register ("NetworkConnectionException")]
		public static global::Com.Geocomply.Client.GetMessage NetworkConnectionException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("NetworkConnectionException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='ObserversOnOpt']"
		[Register ("ObserversOnOpt")]
		public static global::Com.Geocomply.Client.GetMessage ObserversOnOpt {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("ObserversOnOpt.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onBind']"
		[Register ("onBind")]
		public static global::Com.Geocomply.Client.GetMessage OnBind {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onBind.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onBluetoothDisable']"
		[Register ("onBluetoothDisable")]
		public static global::Com.Geocomply.Client.GetMessage OnBluetoothDisable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onBluetoothDisable.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onBluetoothPermissionNotGranted']"
		[Register ("onBluetoothPermissionNotGranted")]
		public static global::Com.Geocomply.Client.GetMessage OnBluetoothPermissionNotGranted {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onBluetoothPermissionNotGranted.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onContextItemSelected']"
		[Register ("onContextItemSelected")]
		public static global::Com.Geocomply.Client.GetMessage OnContextItemSelected {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onContextItemSelected.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onCreate']"
		[Register ("onCreate")]
		public static global::Com.Geocomply.Client.GetMessage OnCreate {
			get {
				// Reading OnCreate registers no callback and is not called by any lifecycle; it is
				// a static field read like the others.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onCreate.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onDestroy']"
		[Register ("onDestroy")]
		public static global::Com.Geocomply.Client.GetMessage OnDestroy {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onDestroy.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='OneTimeWorkRequest']"
		[Register ("OneTimeWorkRequest")]
		public static global::Com.Geocomply.Client.GetMessage OneTimeWorkRequest {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("OneTimeWorkRequest.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onGeolocationAvailable']"
		[Register ("onGeolocationAvailable")]
		public static global::Com.Geocomply.Client.GetMessage OnGeolocationAvailable {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onGeolocationAvailable.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onGeolocationCancellationFinished']"
		[Register ("onGeolocationCancellationFinished")]
		public static global::Com.Geocomply.Client.GetMessage OnGeolocationCancellationFinished {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onGeolocationCancellationFinished.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onGeolocationFailed']"
		[Register ("onGeolocationFailed")]
		public static global::Com.Geocomply.Client.GetMessage OnGeolocationFailed {
			get {
				// The on-prefixed constants are values, not events. Reading this one does not
				// report or signal a failure.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onGeolocationFailed.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onLocationServicesDisabled']"
		[Register ("onLocationServicesDisabled")]
		public static global::Com.Geocomply.Client.GetMessage OnLocationServicesDisabled {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onLocationServicesDisabled.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onLogUpdated']"
		[Register ("onLogUpdated")]
		public static global::Com.Geocomply.Client.GetMessage OnLogUpdated {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onLogUpdated.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onLowMemory']"
		[Register ("onLowMemory")]
		public static global::Com.Geocomply.Client.GetMessage OnLowMemory {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onLowMemory.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onMyIpFailure']"
		[Register ("onMyIpFailure")]
		public static global::Com.Geocomply.Client.GetMessage OnMyIpFailure {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onMyIpFailure.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onMyIpSuccess']"
		[Register ("onMyIpSuccess")]
		public static global::Com.Geocomply.Client.GetMessage OnMyIpSuccess {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onMyIpSuccess.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onOptionsItemSelected']"
		[Register ("onOptionsItemSelected")]
		public static global::Com.Geocomply.Client.GetMessage OnOptionsItemSelected {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onOptionsItemSelected.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onReceive']"
		[Register ("onReceive")]
		public static global::Com.Geocomply.Client.GetMessage OnReceive {
			get {
				// Reading OnReceive processes no intent; it returns the onReceive constant and
				// nothing else.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onReceive.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onStart']"
		[Register ("onStart")]
		public static global::Com.Geocomply.Client.GetMessage OnStart {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onStart.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onStartCommand']"
		[Register ("onStartCommand")]
		public static global::Com.Geocomply.Client.GetMessage OnStartCommand {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onStartCommand.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onStopped']"
		[Register ("onStopped")]
		public static global::Com.Geocomply.Client.GetMessage OnStopped {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onStopped.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='onStopUpdating']"
		[Register ("onStopUpdating")]
		public static global::Com.Geocomply.Client.GetMessage OnStopUpdating {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("onStopUpdating.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='openContextMenu']"
		[Register ("openContextMenu")]
		public static global::Com.Geocomply.Client.GetMessage OpenContextMenu {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("openContextMenu.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='Pair']"
		[Register ("Pair")]
		public static global::Com.Geocomply.Client.GetMessage Pair {
			get {
				// Pair is a single enum constant and does not hold two values.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("Pair.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='PermissionNotGrantedException']"
		[Register ("PermissionNotGrantedException")]
		public static global::Com.Geocomply.Client.GetMessage PermissionNotGrantedException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("PermissionNotGrantedException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='PreScanWifiAPsWorker']"
		[Register ("PreScanWifiAPsWorker")]
		public static global::Com.Geocomply.Client.GetMessage PreScanWifiAPsWorker {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("PreScanWifiAPsWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putAll']"
		[Register ("putAll")]
		public static global::Com.Geocomply.Client.GetMessage PutAll {
			get {
				// Nothing is stored: PutAll is read like every other constant. Its value can be
				// passed to Java APIs whose parameters are of this enum type.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putAll.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putBoolean']"
		[Register ("putBoolean")]
		public static global::Com.Geocomply.Client.GetMessage PutBoolean {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putBoolean.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putBooleanArray']"
		[Register ("putBooleanArray")]
		public static global::Com.Geocomply.Client.GetMessage PutBooleanArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putBooleanArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putDouble']"
		[Register ("putDouble")]
		public static global::Com.Geocomply.Client.GetMessage PutDouble {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putDouble.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putDoubleArray']"
		[Register ("putDoubleArray")]
		public static global::Com.Geocomply.Client.GetMessage PutDoubleArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putDoubleArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putFloat']"
		[Register ("putFloat")]
		public static global::Com.Geocomply.Client.GetMessage PutFloat {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putFloat.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putFloatArray']"
		[Register ("putFloatArray")]
		public static global::Com.Geocomply.Client.GetMessage PutFloatArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putFloatArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putInt']"
		[Register ("putInt")]
		public static global::Com.Geocomply.Client.GetMessage PutInt {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putInt.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putIntArray']"
		[Register ("putIntArray")]
		public static global::Com.Geocomply.Client.GetMessage PutIntArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putIntArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putLong']"
		[Register ("putLong")]
		public static global::Com.Geocomply.Client.GetMessage PutLong {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putLong.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putLongArray']"
		[Register ("putLongArray")]
		public static global::Com.Geocomply.Client.GetMessage PutLongArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putLongArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putString']"
		[Register ("putString")]
		public static global::Com.Geocomply.Client.GetMessage PutString {
			get {
				// PutString writes nothing anywhere. It returns the putString constant, found by
				// the same static field read as its neighbours.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putString.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='putStringArray']"
		[Register ("putStringArray")]
		public static global::Com.Geocomply.Client.GetMessage PutStringArray {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("putStringArray.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='ReasonCode']"
		[Register ("ReasonCode")]
		public static global::Com.Geocomply.Client.GetMessage ReasonCode {
			get {
				// ReasonCode is a constant of this enum; numeric codes come from the instance
				// members such as Code, not from this property.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("ReasonCode.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='registerForContextMenu']"
		[Register ("registerForContextMenu")]
		public static global::Com.Geocomply.Client.GetMessage RegisterForContextMenu {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("registerForContextMenu.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='remove']"
		[Register ("remove")]
		public static global::Com.Geocomply.Client.GetMessage Remove {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("remove.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='requestGeolocation']"
		[Register ("requestGeolocation")]
		public static global::Com.Geocomply.Client.GetMessage RequestGeolocation {
			get {
				// Reading RequestGeolocation starts no request. It only returns the constant named
				// by the Java field requestGeolocation.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("requestGeolocation.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='RequestGeolocationByCarbonAPIWorker']"
		[Register ("RequestGeolocationByCarbonAPIWorker")]
		public static global::Com.Geocomply.Client.GetMessage RequestGeolocationByCarbonAPIWorker {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("RequestGeolocationByCarbonAPIWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='Resources']"
		[Register ("Resources")]
		public static global::Com.Geocomply.Client.GetMessage Resources {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("Resources.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='retry']"
		[Register ("retry")]
		public static global::Com.Geocomply.Client.GetMessage Retry {
			get {
				// Retry is a constant; reading it repeats nothing, and the getter itself has no
				// retry logic.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("retry.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setBluetoothListener']"
		[Register ("setBluetoothListener")]
		public static global::Com.Geocomply.Client.GetMessage SetBluetoothListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setBluetoothListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setCarbonUrl']"
		[Register ("setCarbonUrl")]
		public static global::Com.Geocomply.Client.GetMessage SetCarbonUrl {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setCarbonUrl.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setContentView']"
		[Register ("setContentView")]
		public static global::Com.Geocomply.Client.GetMessage SetContentView {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setContentView.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setData']"
		[Register ("setData")]
		public static global::Com.Geocomply.Client.GetMessage SetData {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setData.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setDeviceConfigEventListener']"
		[Register ("setDeviceConfigEventListener")]
		public static global::Com.Geocomply.Client.GetMessage SetDeviceConfigEventListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setDeviceConfigEventListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setEventHandler']"
		[Register ("setEventHandler")]
		public static global::Com.Geocomply.Client.GetMessage SetEventHandler {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setEventHandler.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setEventListener']"
		[Register ("setEventListener")]
		public static global::Com.Geocomply.Client.GetMessage SetEventListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setEventListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setGeolocationReason']"
		[Register ("setGeolocationReason")]
		public static global::Com.Geocomply.Client.GetMessage SetGeolocationReason {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setGeolocationReason.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setInitialDelay']"
		[Register ("setInitialDelay")]
		public static global::Com.Geocomply.Client.GetMessage SetInitialDelay {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setInitialDelay.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setInputData']"
		[Register ("setInputData")]
		public static global::Com.Geocomply.Client.GetMessage SetInputData {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setInputData.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setLicense']"
		[Register ("setLicense")]
		public static global::Com.Geocomply.Client.GetMessage SetLicense {
			get {
				// No license or other value is set here. The property has no setter, and the Java
				// field is only read.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setLicense.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setLogEventListener']"
		[Register ("setLogEventListener")]
		public static global::Com.Geocomply.Client.GetMessage SetLogEventListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setLogEventListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setReasonCode']"
		[Register ("setReasonCode")]
		public static global::Com.Geocomply.Client.GetMessage SetReasonCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setReasonCode.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setStopUpdatingListener']"
		[Register ("setStopUpdatingListener")]
		public static global::Com.Geocomply.Client.GetMessage SetStopUpdatingListener {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setStopUpdatingListener.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setUsed']"
		[Register ("setUsed")]
		public static global::Com.Geocomply.Client.GetMessage SetUsed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setUsed.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setUserId']"
		[Register ("setUserId")]
		public static global::Com.Geocomply.Client.GetMessage SetUserId {
			get {
				// SetUserId has no parameter; the set prefix comes from the Java field name, not
				// from any behaviour of this getter.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setUserId.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setUserPhoneNumber']"
		[Register ("setUserPhoneNumber")]
		public static global::Com.Geocomply.Client.GetMessage SetUserPhoneNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setUserPhoneNumber.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='setUserSessionID']"
		[Register ("setUserSessionID")]
		public static global::Com.Geocomply.Client.GetMessage SetUserSessionID {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("setUserSessionID.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='showAppUsageSettings']"
		[Register ("showAppUsageSettings")]
		public static global::Com.Geocomply.Client.GetMessage ShowAppUsageSettings {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("showAppUsageSettings.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='startMyIpService']"
		[Register ("startMyIpService")]
		public static global::Com.Geocomply.Client.GetMessage StartMyIpService {
			get {
				// Reading StartMyIpService starts no service. It returns the constant named
				// startMyIpService.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("startMyIpService.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='startUpdating']"
		[Register ("startUpdating")]
		public static global::Com.Geocomply.Client.GetMessage StartUpdating {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("startUpdating.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='startWorkContinuation']"
		[Register ("startWorkContinuation")]
		public static global::Com.Geocomply.Client.GetMessage StartWorkContinuation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("startWorkContinuation.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='stop']"
		[Register ("stop")]
		public static global::Com.Geocomply.Client.GetMessage Stop {
			get {
				// Reading Stop stops nothing; it is the stop constant of the enum.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("stop.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='stopMyIpService']"
		[Register ("stopMyIpService")]
		public static global::Com.Geocomply.Client.GetMessage StopMyIpService {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("stopMyIpService.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='stopUpdating']"
		[Register ("stopUpdating")]
		public static global::Com.Geocomply.Client.GetMessage StopUpdating {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("stopUpdating.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='stopWorkContinuation']"
		[Register ("stopWorkContinuation")]
		public static global::Com.Geocomply.Client.GetMessage StopWorkContinuation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("stopWorkContinuation.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='success']"
		[Register ("success")]
		public static global::Com.Geocomply.Client.GetMessage Success {
			get {
				// Success is only an enum value here. Whether some operation succeeded is not
				// reflected by reading it.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("success.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='then']"
		[Register ("then")]
		public static global::Com.Geocomply.Client.GetMessage Then {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("then.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='toString']"
		[Register ("toString")]
		public static global::Com.Geocomply.Client.GetMessage ToString {
			get {
				// Static property that returns the toString constant; it performs no string
				// conversion. For the text of any constant, call Name() on a value.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("toString.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='unregisterForContextMenu']"
		[Register ("unregisterForContextMenu")]
		public static global::Com.Geocomply.Client.GetMessage UnregisterForContextMenu {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("unregisterForContextMenu.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='UnsupportedBluetoothException']"
		[Register ("UnsupportedBluetoothException")]
		public static global::Com.Geocomply.Client.GetMessage UnsupportedBluetoothException {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("UnsupportedBluetoothException.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='WarmingUpLocationProvidersService']"
		[Register ("WarmingUpLocationProvidersService")]
		public static global::Com.Geocomply.Client.GetMessage WarmingUpLocationProvidersService {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("WarmingUpLocationProvidersService.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='WarmUpLocationProvidersWorker']"
		[Register ("WarmUpLocationProvidersWorker")]
		public static global::Com.Geocomply.Client.GetMessage WarmUpLocationProvidersWorker {
			get {
				// Values() returns every constant of the Java enum in one JNI call, against one
				// field read per property, which is cheaper when all constants are needed.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("WarmUpLocationProvidersWorker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='WorkContinuation']"
		[Register ("WorkContinuation")]
		public static global::Com.Geocomply.Client.GetMessage WorkContinuation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("WorkContinuation.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='Worker']"
		[Register ("Worker")]
		public static global::Com.Geocomply.Client.GetMessage Worker {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("Worker.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='WorkerParameters']"
		[Register ("WorkerParameters")]
		public static global::Com.Geocomply.Client.GetMessage WorkerParameters {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("WorkerParameters.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='WorkInfo']"
		[Register ("WorkInfo")]
		public static global::Com.Geocomply.Client.GetMessage WorkInfo {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("WorkInfo.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='WorkManager']"
		[Register ("WorkManager")]
		public static global::Com.Geocomply.Client.GetMessage WorkManager {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("WorkManager.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='WorkRequest']"
		[Register ("WorkRequest")]
		public static global::Com.Geocomply.Client.GetMessage WorkRequest {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("WorkRequest.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/field[@name='WorkSpec']"
		[Register ("WorkSpec")]
		public static global::Com.Geocomply.Client.GetMessage WorkSpec {
			get {
				// The constant accessors end here. The members below call Java methods: the
				// instance ones on a particular constant, the static ones on the class.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (_members.StaticFields.GetObjectValue ("WorkSpec.Lcom/geocomply/client/getMessage;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='getCode' and count(parameter)=0]"
		public unsafe int Code {
			// The Register attribute on the getter binds it to the Java method getCode with
			// descriptor ()I, meaning no parameters and an int result, mapped to a C# int.
			[Register ("getCode", "()I", "")]
			get {
				// The nonvirtual invoke runs getCode as declared on this enum class itself, so a
				// constant body overriding it would be bypassed. null stands for the empty
				// argument list. A Java exception from getCode surfaces as a managed exception.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getCode.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='BuildConfig' and count(parameter)=0]"
		[Register ("BuildConfig", "()Ljava/lang/String;", "")]
		public unsafe string BuildConfig ()
		{
			// The descriptor ()Ljava/lang/String; returns an object reference. JNIEnv.GetString
			// copies the Java string into a managed string and takes over the local reference, and
			// a null Java result gives a null string.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("BuildConfig.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='CancelReason' and count(parameter)=0]"
		[Register ("CancelReason", "()I", "")]
		public unsafe int CancelReason ()
		{
			// Descriptor ()I: no arguments and an int result. The null argument pointer is what a
			// parameterless call passes. The call is nonvirtual, so the method declared on this
			// class runs.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("CancelReason.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='CustomFields' and count(parameter)=0]"
		[Register ("CustomFields", "()F", "")]
		public unsafe float CustomFields ()
		{
			// ()F maps the Java float result to a C# float. The raw value passes through
			// unchanged, so NaN or infinities from Java arrive as they are.
			return _members.InstanceMethods.InvokeNonvirtualSingleMethod ("CustomFields.()F", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='fromCode' and count(parameter)=0]"
		[Register ("fromCode", "()I", "")]
		public unsafe int FromCode ()
		{
			// Registered as ()I, FromCode takes no code to convert; it is an instance call that
			// returns an int from the constant it is invoked on.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("fromCode.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='put' and count(parameter)=0]"
		[Register ("put", "()Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object Put ()
		{
			// The Java result is typed java.lang.Object, so it is wrapped as a plain
			// Java.Lang.Object and a null result becomes null. Callers use JavaCast<T>() to reach
			// a more specific binding, since a C# cast alone may not succeed on the plain wrapper.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("put.()Ljava/lang/Object;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='valueOf' and count(parameter)=0]"
		[Register ("valueOf", "()F", "")]
		public unsafe float ValueOf ()
		{
			// This instance overload, ()F, shares the Java name valueOf with the static lookup
			// below. It takes no name and returns a float from the receiver; C# and JNI tell the
			// two apart by their parameters.
			return _members.InstanceMethods.InvokeNonvirtualSingleMethod ("valueOf.()F", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='valueOf' and count(parameter)=1 and parameter[1]/@type='java.lang.String']"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/getMessage;", "")]
		public static unsafe GetMessage ValueOf (string name)
		{
			// The managed string is copied into a new Java string whose local reference belongs to
			// this method, hence the DeleteLocalRef in finally. A null name gives a zero handle,
			// so Java receives null.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// stackalloc places the single JNI argument slot on the stack, so no heap
				// allocation is made and the slot vanishes when the method returns. The slot count
				// must equal the descriptor's parameter count, here one String.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// The descriptor selects the one-argument static valueOf that returns this enum
				// type. For a Java enum this is the built-in lookup by constant name, which throws
				// IllegalArgumentException for an unknown name and NullPointerException for null.
				// Example: ValueOf("addTag") yields the same constant as AddTag.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/geocomply/client/getMessage;", __args);
				// GetObject takes over the returned local reference and may return the peer
				// already registered for that constant, the same one a property read would give.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// This runs even when the Java call throws, so the local reference to the argument
				// string is released on every path. Local references are limited per JNI frame,
				// and repeated calls from one native frame without this release could exhaust
				// them.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/geocomply/client/getMessage;", "")]
		public static unsafe GetMessage[] Values ()
		{
			// values() with no parameters returns all constants in their declaration order.
			// JNIEnv.GetArray copies the elements into a managed GetMessage array and takes over
			// the local reference to the Java array, so editing the managed array changes neither
			// the Java side nor later calls.
			return (GetMessage[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/geocomply/client/getMessage;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (GetMessage));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/enum[@name='getMessage']/method[@name='values' and count(parameter)=1 and parameter[1]/@type='java.lang.String']"
		[Register ("values", "(Ljava/lang/String;)Lcom/geocomply/client/getMessage;", "")]
		public static unsafe GetMessage Values (string p0)
		{
			// Unlike the parameterless Values(), this overload calls a separate Java method that
			// takes a string and returns a single constant, not an array. Its argument is
			// marshaled exactly as in ValueOf(string).
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot matches the one String parameter in the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.(Ljava/lang/String;)Lcom/geocomply/client/getMessage;", __args);
				// The result is wrapped like the other constants. If the Java method returns null,
				// the handle is zero and this method returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Geocomply.Client.GetMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the Java copy of p0 whether the call returned or threw, matching the
				// cleanup in ValueOf(string).
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
