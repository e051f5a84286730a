/*
 * Exposes a Java enum class to managed code as a sealed wrapper over Java.Lang.Enum, using the
 * Xamarin.Android JNI binding layer. Every member goes through one shared peer-members object. The
 * static properties read the enum's constant fields, ValueOf and Values call the enum's static
 * lookup methods, and the five short-named instance methods call Java methods on a constant. No
 * managed state exists beyond that shared object: each call crosses into the Java runtime and
 * turns the returned JNI local reference into a managed value, releasing the reference on the way.
 * Instances come only from Java and are wrapped through the internal handle constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Geocomply.Client {
	/// <java-name>
	/// com/geocomply/client/ǃ
	/// </java-name>
	[global::Android.Runtime.Register ("com/geocomply/client/ǃ", DoNotGenerateAcw=true)]
	public sealed class ǃ : global::Java.Lang.Enum {
		/// <summary>
		/// Caches JNI lookups for this class, keyed by the JNI type name and the managed type.
		/// Field and method IDs are found by name-plus-signature strings and reused on later calls.
		/// Every static property, static method and instance method below goes through this one
		/// object, so the class string here must match the Java class and the Register attribute
		/// exactly, or every lookup fails at run time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/geocomply/client/ǃ", typeof (ǃ));

		/// <summary>
		/// Gives the shared peer members to the Java.Lang.Object base, so base-class machinery
		/// resolves members against this Java class rather than the generic enum type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class compares an instance's runtime type with this managed type; returning the
		/// peer's managed type keeps that comparison pointed at this sealed wrapper.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Raw JNI class handle of the bound Java class, taken from the same cached peer type that
		/// class_ref returns.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::Android.Runtime.Register ("ʹ")]
		public static ǃ ʹ {
			get {
				// Reads the static field using a key made of the field name, a dot, and its JNI
				// type descriptor (L...; for an object of this class). The descriptor must match
				// the Java field's declared type or the lookup fails. TransferLocalRef hands the
				// returned local reference to GetObject, which wraps it and releases the
				// reference, so nothing here deletes it.
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʹ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʻ")]
		public static ǃ ʻ {
			get {
				// Constants are not cached on the managed side: each get reads the Java field
				// again and goes through GetObject again. Hot loops therefore pay a JNI round trip
				// per access, so hold the value in a local if it is used repeatedly.
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʻ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʻˊ")]
		public static ǃ ʻˊ {
			get {
				// Multi-character names work like single-character ones: all the text before the
				// dot is the Java field name, so the key here names one field.
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʻˊ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʻˋ")]
		public static ǃ ʻˋ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʻˋ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʻॱ")]
		public static ǃ ʻॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʻॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʻᐝ")]
		public static ǃ ʻᐝ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʻᐝ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʼ")]
		public static ǃ ʼ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʼ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʼˊ")]
		public static ǃ ʼˊ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʼˊ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʼˋ")]
		public static ǃ ʼˋ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʼˋ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʼॱ")]
		public static ǃ ʼॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʼॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʼᐝ")]
		public static ǃ ʼᐝ {
			get {
				// The Register argument and the text before the dot in the field key both name the
				// Java field and must change together, while the managed property name may differ
				// from them, as one property further down shows.
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʼᐝ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʽ")]
		public static ǃ ʽ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʽ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʽˊ")]
		public static ǃ ʽˊ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʽˊ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʽˋ")]
		public static ǃ ʽˋ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʽˋ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʽॱ")]
		public static ǃ ʽॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʽॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʽᐝ")]
		public static ǃ ʽᐝ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʽᐝ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʾ")]
		public static ǃ ʾ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʾ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʾॱ")]
		public static ǃ ʾॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʾॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʿ")]
		public static ǃ ʿ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʿ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ʿॱ")]
		public static ǃ ʿॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ʿॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˈ")]
		public static ǃ ˈ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˈ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˈॱ")]
		public static ǃ ˈॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˈॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˉ")]
		public static ǃ ˉ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˉ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˉॱ")]
		public static ǃ ˉॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˉॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˊʻ")]
		public static ǃ ˊʻ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˊʻ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˊʼ")]
		public static ǃ ˊʼ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˊʼ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˊʽ")]
		public static ǃ ˊʽ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˊʽ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˊˊ")]
		public static ǃ ˊˊ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˊˊ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˊˋ")]
		public static ǃ ˊˋ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˊˋ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˊॱ")]
		public static ǃ ˊॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˊॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˊᐝ")]
		public static ǃ ˊᐝ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˊᐝ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˋʻ")]
		public static ǃ ˋʻ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˋʻ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˋʼ")]
		public static ǃ ˋʼ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˋʼ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˋʽ")]
		public static ǃ ˋʽ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˋʽ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˋˊ")]
		public static ǃ ˋˊ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˋˊ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˋˋ")]
		public static ǃ ˋˋ {
			get {
				// Every property is static and has only a getter, which matches Java enum constant
				// fields being final; there is nothing on the managed side to assign.
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˋˋ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˋॱ")]
		public static ǃ ˋॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˋॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˋᐝ")]
		public static ǃ ˋᐝ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˋᐝ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˌ")]
		public static ǃ ˌ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˌ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˌॱ")]
		public static ǃ ˌॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˌॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˍ")]
		public static ǃ ˍ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˍ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˎˎ")]
		public static ǃ ˎˎ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˎˎ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˎˏ")]
		public static ǃ ˎˏ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˎˏ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˏˎ")]
		public static ǃ ˏˎ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˏˎ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˏˏ")]
		public static ǃ ˏˏ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˏˏ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˏॱ")]
		public static ǃ ˏॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˏॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˑ")]
		public static ǃ ˑ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˑ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ˑॱ")]
		public static ǃ ˑॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ˑॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ͺ")]
		public static ǃ ͺ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ͺ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ͺॱ")]
		public static ǃ ͺॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ͺॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ـ")]
		public static ǃ ـ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ـ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱʻ")]
		public static ǃ ॱʻ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱʻ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱʼ")]
		public static ǃ ॱʼ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱʼ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱʽ")]
		public static ǃ ॱʽ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱʽ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱˊ")]
		public static ǃ ॱˊ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱˊ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱˋ")]
		public static ǃ ॱˋ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱˋ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱˎ")]
		public static ǃ ॱˎ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱˎ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱͺ")]
		public static ǃ ॱͺ {
			get {
				// Reading any of these fields through JNI makes the JVM initialize the class first
				// if it has not yet done so, and that initialization builds all the constants at
				// once, so the first access may cost more than later ones.
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱͺ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱॱ")]
		public static ǃ ॱॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ॱᐝ")]
		public static ǃ ॱᐝ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ॱᐝ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ᐝ")]
		public static ǃ ᐝ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ᐝ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ᐝˊ")]
		public static ǃ ᐝˊ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ᐝˊ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ᐝˋ")]
		public static ǃ ᐝˋ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ᐝˋ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ᐝॱ")]
		public static ǃ ᐝॱ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ᐝॱ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ᐝᐝ")]
		public static ǃ ᐝᐝ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ᐝᐝ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ᐧ")]
		public static ǃ ᐧ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ᐧ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ᐨ")]
		public static ǃ ᐨ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ᐨ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ᶥ")]
		public static ǃ ᶥ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ᶥ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ㆍ")]
		public static ǃ ㆍ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ㆍ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ꓸ")]
		public static ǃ ꓸ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ꓸ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ꜞ")]
		public static ǃ ꜞ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ꜞ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ꜟ")]
		public static ǃ ꜟ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ꜟ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ꞌ")]
		public static ǃ Ꞌ {
			get {
				// The managed property is spelled with the uppercase Ꞌ, while the Register
				// attribute and the field key use the lowercase ꞌ. Java is queried with the
				// lowercase string, so that string must stay as it is even if the property is
				// renamed.
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ꞌ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ﹳ")]
		public static ǃ ﹳ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ﹳ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ﾞ")]
		public static ǃ ﾞ {
			get {
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ﾞ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ﾟ")]
		public static ǃ ﾟ {
			get {
				// A constant added on the Java side needs a matching property here, with the same
				// field name and descriptor, before managed code can read it by name. Values and
				// ValueOf would still return it without one, since they ask Java directly.
				return global::Java.Lang.Object.GetObject<ǃ> (_members.StaticFields.GetObjectValue ("ﾟ.Lcom/geocomply/client/ǃ;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.geocomply.client']/class[@name='ǃ']"
		internal static IntPtr class_ref {
			get {
				// Same handle as ThresholdClass, exposed only within the assembly for code that
				// needs the raw jclass.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer says whether this wrapper takes over and
		/// later releases the reference. The constructor is internal and no public one exists, so
		/// managed code cannot create new constants and can only wrap ones Java hands back.
		/// </summary>
		internal ǃ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ǃ']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/geocomply/client/ǃ;", "")]
		public static unsafe ǃ ValueOf (string name)
		{
			// Converts the managed name into a new Java string local reference. The finally block
			// deletes it whether the call succeeds or throws, so repeated lookups do not pile up
			// local references.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				// The single argument is packed into a stack-allocated JniArgumentValue array of
				// length one, which is why the method is marked unsafe; the array lives only for
				// this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Calls the static valueOf that takes a String and returns this class. Java
				// compares the name exactly, case included, with the constant names. An unknown
				// name makes Java throw IllegalArgumentException, which surfaces here as a Java
				// exception instead of a null return. For example, ValueOf("ʹ") yields the same
				// Java constant the ʹ property reads.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/geocomply/client/ǃ;", __args);
				// The result's local reference goes to GetObject under TransferLocalRef, as in the
				// static properties.
				return global::Java.Lang.Object.GetObject<ǃ> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ǃ']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/geocomply/client/ǃ;", "")]
		public static unsafe ǃ[] Values ()
		{
			// Calls values() with a null argument pointer because it takes no parameters. GetArray
			// then copies the Java array into a new managed ǃ[] and releases the local reference.
			// Java's values() returns a fresh array in declaration order on each call, so changing
			// the returned array affects neither later calls nor the constants.
			return (ǃ[]) global::Android.Runtime.JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/geocomply/client/ǃ;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (ǃ));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ǃ']/method[@name='ˊ' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ˊ", "()Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object ˊ ()
		{
			// A nonvirtual call runs this class's own Java implementation directly, without
			// dynamic dispatch, which suits a sealed wrapper that no managed subclass can
			// override. The result is wrapped only as a general Java.Lang.Object, so callers must
			// convert it themselves if they need a more specific type.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("ˊ.()Ljava/lang/Object;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ǃ']/method[@name='ˋ' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ˋ", "()I", "")]
		public unsafe int ˋ ()
		{
			// An int result comes back as a primitive, so no reference needs releasing; the null
			// argument pointer matches the empty parameter list in the signature.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("ˋ.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ǃ']/method[@name='ˎ' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ˎ", "()I", "")]
		public unsafe int ˎ ()
		{
			// Same call shape as ˋ; the two differ only by the Java method name in the key, so
			// each key must stay paired with its own method.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("ˎ.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ǃ']/method[@name='ˏ' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ˏ", "()Ljava/lang/String;", "")]
		public unsafe string ˏ ()
		{
			// GetString turns the returned Java string into a managed string and, under
			// TransferLocalRef, releases the local reference, so the caller gets a plain string
			// with nothing to free.
			return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("ˏ.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.geocomply.client']/class[@name='ǃ']/method[@name='ॱ' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ॱ", "()I", "")]
		public unsafe int ॱ ()
		{
			// Last instance method, with the same int pattern. Its name ॱ is also the first
			// character of several constants such as ॱʻ, but method keys carry a parenthesised
			// signature and field keys a type descriptor, and they are looked up separately, so
			// the two never clash.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("ॱ.()I", this, null);
		}

	}
}
