// Stand-in for the Java side of the JNI boundary (the Java classes a JVM would load and the Android Callable Wrappers
// through which Java calls managed listeners); not an Android API. A Java library that a binding carries (an .aar or
// .jar behind generated bindings) is stood in for by a JavaClass registered under its JNI class name: the binding
// runtime (Java.Interop's JniPeerMembers) sends the class's static and instance calls to it, and a call it does not
// answer gets the runtime's default answer. A stand-in class calls back into a managed peer (a listener the app
// handed to "Java") through JavaVM.CallMethod, by the Java method name and signature that the peer's bound
// interface registers, as an Android Callable Wrapper would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Android.StandIn
{
    /// <summary>A Java class stood in for by managed code. Members are named as the bindings encode them,
    /// "name.(signature)return", e.g. "setLicense.(Ljava/lang/String;)V".</summary>
    public abstract class JavaClass
    {
        protected JavaClass(string jniName) { JniName = jniName ?? throw new ArgumentNullException(nameof(jniName)); }

        /// <summary>The JNI class name, e.g. "com/example/Client".</summary>
        public string JniName { get; }

        /// <summary>A static method; false when the class does not answer it. An object result is a handle
        /// (IntPtr, IntPtr.Zero for null), a primitive result its value.</summary>
        public virtual bool InvokeStatic(string member, JavaArguments args, out object result)
        {
            result = null;
            return false;
        }

        /// <summary>An instance method on the Java object <paramref name="self"/> (its handle).</summary>
        public virtual bool Invoke(string member, IntPtr self, JavaArguments args, out object result)
        {
            result = null;
            return false;
        }
    }

    /// <summary>The arguments of one Java call, read while the call lasts: strings are the Java strings the caller
    /// made (JNIEnv.NewString), objects are handles.</summary>
    public sealed class JavaArguments
    {
        readonly long[] values;

        internal JavaArguments(long[] values) { this.values = values; }

        public int Count => values.Length;

        public IntPtr Handle(int index) => new IntPtr(values[index]);

        public string String(int index) => JNIEnv.Lookup(Handle(index)) as string;

        public bool Boolean(int index) => values[index] != 0;

        public int Int32(int index) => (int)values[index];

        public long Int64(int index) => values[index];

        /// <summary>The managed peer of an object argument (the app's own Java.Lang.Object), or null.</summary>
        public object Peer(int index) => Java.Lang.Object.PeekObject(Handle(index));
    }

    /// <summary>The process's Java classes that have stand-ins, and calls from "Java" into managed peers.</summary>
    public static class JavaVM
    {
        static readonly ConcurrentDictionary<string, JavaClass> classes = new ConcurrentDictionary<string, JavaClass>();

        /// <summary>Loads a stand-in Java class (the last one registered under a name wins).</summary>
        public static void LoadClass(JavaClass javaClass) => classes[javaClass.JniName] = javaClass;

        public static JavaClass FindClass(string jniName)
            => jniName != null && classes.TryGetValue(jniName, out var c) ? c : null;

        /// <summary>A fresh Java object reference (the handle of an object a stand-in class creates).</summary>
        public static IntPtr NewObject() => JNIEnv.NewHandle();

        /// <summary>Java calling <paramref name="name"/><paramref name="signature"/> on the object
        /// <paramref name="target"/>: the managed peer's method registered under that name and signature (on its bound
        /// interfaces or classes) runs with the arguments converted to its parameter types (a string is passed as is;
        /// a handle becomes the managed wrapper of the parameter's bound type). Returns the method's result.</summary>
        public static object CallMethod(IntPtr target, string name, string signature, params object[] args)
        {
            var peer = Java.Lang.Object.PeekObject(target)
                ?? throw new InvalidOperationException($"No managed peer for Java object 0x{target.ToInt64():x} ({name}{signature}).");
            var method = FindRegistered(peer.GetType(), name, signature)
                ?? throw new MissingMethodException(peer.GetType().FullName, name + signature);
            var parameters = method.GetParameters();
            if (parameters.Length != args.Length)
                throw new ArgumentException($"{name}{signature} takes {parameters.Length} arguments, not {args.Length}.");
            var converted = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                converted[i] = Convert(args[i], parameters[i].ParameterType);
            try {
                return method.Invoke(peer, converted);
            } catch (TargetInvocationException e) when (e.InnerException != null) {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static object Convert(object arg, Type type)
        {
            if (arg is IntPtr handle && type != typeof(IntPtr)) {
                if (handle == IntPtr.Zero)
                    return null;
                if (type == typeof(string))
                    return JNIEnv.Lookup(handle) as string;
                return Java.Lang.Object.GetObject(handle, JniHandleOwnership.DoNotTransfer, type);
            }
            if (arg == null || type.IsInstanceOfType(arg))
                return arg;
            return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The method of <paramref name="type"/> that implements the Java method: an interface method (or a
        /// class method) carrying [Register(name, signature, ...)].</summary>
        static MethodInfo FindRegistered(Type type, string name, string signature)
        {
            bool Matches(MethodInfo m) => m.GetCustomAttributes<RegisterAttribute>(false)
                .Any(r => r.Name == name && r.Signature == signature);
            foreach (var iface in type.GetInterfaces()) {
                var declared = iface.GetMethods().FirstOrDefault(Matches);
                if (declared == null)
                    continue;
                var map = type.GetInterfaceMap(iface);
                return map.TargetMethods[Array.IndexOf(map.InterfaceMethods, declared)];
            }
            for (var t = type; t != null; t = t.BaseType) {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(Matches);
                if (m != null)
                    return m;
            }
            return null;
        }

        /// <summary>The number of parameters in an encoded member's JNI signature, "name.(params)return".</summary>
        internal static int ParameterCount(string encodedMember)
        {
            int open = encodedMember?.IndexOf('(') ?? -1;
            int close = open < 0 ? -1 : encodedMember.IndexOf(')', open);
            if (close < 0)
                return 0;
            int count = 0;
            for (int i = open + 1; i < close; i++) {
                while (encodedMember[i] == '[')
                    i++;
                if (encodedMember[i] == 'L')
                    i = encodedMember.IndexOf(';', i);
                count++;
            }
            return count;
        }

        internal static unsafe JavaArguments Arguments(string encodedMember, JniArgumentValue* parameters)
        {
            int n = parameters == null ? 0 : ParameterCount(encodedMember);
            var values = new long[n];
            for (int i = 0; i < n; i++)
                values[i] = parameters[i].Value;
            return new JavaArguments(values);
        }
    }
}
