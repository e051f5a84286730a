// Stand-in for the Xamarin.Android binding runtime's Java.Interop namespace (JniPeerMembers, JniObjectReference,
// JniArgumentValue, IJavaPeerable, EventHelper; no Android SDK or JVM can be had here). Calls into Java do
// nothing: primitive results are default values, and an object result is a fresh made-up reference, which
// GetObject turns into an empty wrapper of the bound class (null for an interface or abstract class, and
// for strings and arrays). Fields are kept in memory: a value set is read back, and an object field that
// was never set reads as one stable made-up reference. A Java class that has a stand-in loaded
// (Android.StandIn.JavaVM, Android.StandIn.JavaClasses.cs) answers its own method calls.
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Java.Interop
{
    public enum JniObjectReferenceType { Invalid = 0, Local = 1, Global = 2, WeakGlobal = 3 }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
        {
            Handle = handle;
            Type = type;
        }

        public IntPtr Handle { get; }
        public JniObjectReferenceType Type { get; }
        public bool IsValid => Handle != IntPtr.Zero;
    }

    /// <summary>One argument of a Java call; unmanaged so that generated code can stackalloc it.</summary>
    public struct JniArgumentValue
    {
        long value;

        public JniArgumentValue(bool value) { this.value = value ? 1 : 0; }
        public JniArgumentValue(sbyte value) { this.value = value; }
        public JniArgumentValue(char value) { this.value = value; }
        public JniArgumentValue(short value) { this.value = value; }
        public JniArgumentValue(int value) { this.value = value; }
        public JniArgumentValue(long value) { this.value = value; }
        public JniArgumentValue(float value) { this.value = BitConverter.SingleToInt32Bits(value); }
        public JniArgumentValue(double value) { this.value = BitConverter.DoubleToInt64Bits(value); }
        public JniArgumentValue(IntPtr value) { this.value = (long)value; }
        public JniArgumentValue(JniObjectReference value) { this.value = (long)value.Handle; }
        public JniArgumentValue(IJavaPeerable value) { this.value = value == null ? 0 : (long)value.PeerReference.Handle; }

        internal long Value => value;
    }

    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    /// <summary>A Java class: here only a stable made-up class handle.</summary>
    public sealed class JniType
    {
        public JniType(string name)
        {
            Name = name;
            // Any name gets a handle here, even one that names no Java class, whereas the real
            // JniType looks the class up through JNI and fails when it is missing.
            PeerReference = new JniObjectReference(Android.Runtime.JNIEnv.NewHandle(), JniObjectReferenceType.Global);
        }

        public string Name { get; }
        public JniObjectReference PeerReference { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }

    public class JniPeerMembers
    {
        static readonly ConcurrentDictionary<string, JniType> types = new ConcurrentDictionary<string, JniType>();

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType) : this(jniPeerTypeName, managedPeerType, false) { }

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            IsInterface = isInterface;
            // A null type name is taken as the empty name here, whereas the real constructor
            // rejects it with ArgumentNullException.
            JniPeerType = types.GetOrAdd(jniPeerTypeName ?? "", n => new JniType(n));
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
            InstanceFields = new JniInstanceFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public bool IsInterface { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }
        public JniInstanceFields InstanceFields { get; }

        /// <summary>The result of a Java call that returns an object: a fresh made-up local reference.</summary>
        internal static JniObjectReference NewReference()
            => new JniObjectReference(Android.Runtime.JNIEnv.NewHandle(), JniObjectReferenceType.Local);

        /// <summary>The loaded stand-in of this Java class, or null.</summary>
        internal Android.StandIn.JavaClass StandIn => Android.StandIn.JavaVM.FindClass(JniPeerTypeName);

        internal unsafe bool TryInvoke(string member, IJavaPeerable self, JniArgumentValue* parameters, out object result)
        {
            result = null;
            var c = StandIn;
            return c != null && c.Invoke(member, self?.PeerReference.Handle ?? IntPtr.Zero, Android.StandIn.JavaVM.Arguments(member, parameters), out result);
        }

        internal unsafe bool TryInvokeStatic(string member, JniArgumentValue* parameters, out object result)
        {
            result = null;
            var c = StandIn;
            return c != null && c.InvokeStatic(member, Android.StandIn.JavaVM.Arguments(member, parameters), out result);
        }

        internal static JniObjectReference ObjectResult(object result)
            => result is IntPtr h && h != IntPtr.Zero ? new JniObjectReference(h, JniObjectReferenceType.Local) : default;

        internal static T Result<T>(object result) => result is T t ? t : default;

        /// <summary>Instance methods: constructors hand out a fresh made-up handle; other calls go to the class's
        /// stand-in when one is loaded, else return defaults.</summary>
        public sealed unsafe class JniInstanceMethods
        {
            internal JniInstanceMethods(JniPeerMembers members) { Members = members; }

            public JniPeerMembers Members { get; }

            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
                => new JniObjectReference(Android.Runtime.JNIEnv.NewHandle(), JniObjectReferenceType.Local);

            /// <summary>
            /// Empty body here; the real method can run the Java constructor on an instance that
            /// StartCreateInstance allocated without one.
            /// </summary>
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

            /// <summary>
            /// A null self is passed on as a zero handle instead of being rejected, as the real
            /// instance method calls do with ArgumentNullException.
            /// </summary>
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                { Members.TryInvoke(encodedMember, self, parameters, out _); }
            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? ObjectResult(r) : NewReference();
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<bool>(r) : default;
            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<int>(r) : default;
            public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<long>(r) : default;

            public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                { Members.TryInvoke(encodedMember, self, parameters, out _); }
            public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? ObjectResult(r) : NewReference();
            public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<bool>(r) : default;
            public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<int>(r) : default;
            public long InvokeNonvirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<long>(r) : default;
            public float InvokeNonvirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<float>(r) : default;
            public double InvokeNonvirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<double>(r) : default;

            public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                { Members.TryInvoke(encodedMember, self, parameters, out _); }
            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? ObjectResult(r) : NewReference();
            public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<bool>(r) : default;
            public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Members.TryInvoke(encodedMember, self, parameters, out var r) ? Result<int>(r) : default;
        }

        /// <summary>Static methods: calls go to the class's stand-in when one is loaded, else do nothing and return
        /// defaults.</summary>
        public sealed unsafe class JniStaticMethods
        {
            internal JniStaticMethods(JniPeerMembers members) { Members = members; }

            public JniPeerMembers Members { get; }

            public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters)
                { Members.TryInvokeStatic(encodedMember, parameters, out _); }
            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
                => Members.TryInvokeStatic(encodedMember, parameters, out var r) ? ObjectResult(r) : NewReference();
            public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters)
                => Members.TryInvokeStatic(encodedMember, parameters, out var r) ? Result<bool>(r) : default;
            public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters)
                => Members.TryInvokeStatic(encodedMember, parameters, out var r) ? Result<int>(r) : default;
            public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters)
                => Members.TryInvokeStatic(encodedMember, parameters, out var r) ? Result<long>(r) : default;
        }

        /// <summary>Static fields, kept in memory per class: a value set is read back, an unset one reads as default.</summary>
        public sealed class JniStaticFields
        {
            readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

            internal JniStaticFields(JniPeerMembers members) { Members = members; }

            public JniPeerMembers Members { get; }

            T Get<T>(string encodedMember) => values.TryGetValue(encodedMember, out var v) && v is T t ? t : default;

            public JniObjectReference GetObjectValue(string encodedMember)
                => (JniObjectReference)values.GetOrAdd(encodedMember, _ => NewReference());
            public bool GetBooleanValue(string encodedMember) => Get<bool>(encodedMember);
            public char GetCharValue(string encodedMember) => Get<char>(encodedMember);
            public int GetInt32Value(string encodedMember) => Get<int>(encodedMember);
            public long GetInt64Value(string encodedMember) => Get<long>(encodedMember);
            public float GetSingleValue(string encodedMember) => Get<float>(encodedMember);
            public double GetDoubleValue(string encodedMember) => Get<double>(encodedMember);

            public void SetValue(string encodedMember, JniObjectReference value) => values[encodedMember] = value;
            public void SetValue(string encodedMember, bool value) => values[encodedMember] = value;
            public void SetValue(string encodedMember, char value) => values[encodedMember] = value;
            public void SetValue(string encodedMember, int value) => values[encodedMember] = value;
            public void SetValue(string encodedMember, long value) => values[encodedMember] = value;
            public void SetValue(string encodedMember, float value) => values[encodedMember] = value;
            public void SetValue(string encodedMember, double value) => values[encodedMember] = value;
        }

        /// <summary>Instance fields, kept in memory per object.</summary>
        public sealed class JniInstanceFields
        {
            /// <summary>
            /// Fields are keyed by the managed wrapper object, not by the Java object it refers to:
            /// two wrappers holding the same handle keep separate fields, and a wrapper's fields go
            /// away when the wrapper is collected; the real fields read and write the Java object
            /// itself.
            /// </summary>
            readonly ConditionalWeakTable<IJavaPeerable, ConcurrentDictionary<string, object>> values =
                new ConditionalWeakTable<IJavaPeerable, ConcurrentDictionary<string, object>>();

            internal JniInstanceFields(JniPeerMembers members) { Members = members; }

            public JniPeerMembers Members { get; }

            /// <summary>
            /// A null self reads as the default value, and Set below ignores it, where the real
            /// field accessors reject a null self.
            /// </summary>
            T Get<T>(string encodedMember, IJavaPeerable self)
                => self != null && values.TryGetValue(self, out var d) && d.TryGetValue(encodedMember, out var v) && v is T t ? t : default;

            void Set(string encodedMember, IJavaPeerable self, object value)
            {
                if (self != null)
                    values.GetOrCreateValue(self)[encodedMember] = value;
            }

            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self)
                => self == null ? default : (JniObjectReference)values.GetOrCreateValue(self).GetOrAdd(encodedMember, _ => NewReference());
            public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => Get<bool>(encodedMember, self);
            public int GetInt32Value(string encodedMember, IJavaPeerable self) => Get<int>(encodedMember, self);
            public long GetInt64Value(string encodedMember, IJavaPeerable self) => Get<long>(encodedMember, self);
            public float GetSingleValue(string encodedMember, IJavaPeerable self) => Get<float>(encodedMember, self);
            public double GetDoubleValue(string encodedMember, IJavaPeerable self) => Get<double>(encodedMember, self);

            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, bool value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, int value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, long value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, float value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, double value) => Set(encodedMember, self, value);
        }
    }

    /// <summary>Adds and removes C# event handlers on a lazily created listener ("Implementor") object.</summary>
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor,
                Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = null;
            if (implementor == null || (impl = implementor.Target as TImplementor) == null) {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor,
                Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null)
                return;
            remove(impl);
            if (empty(impl)) {
                unsetListener(default);
                implementor = null;
                impl.Dispose();
            }
        }
    }
}
