// Stand-in for Xamarin.iOS's ObjCRuntime namespace (INativeObject, Selector and the binding generator's attributes
// Native and BindingImpl). There is no Objective-C runtime: a native object is a .NET object with a made-up handle.
using System;

namespace ObjCRuntime
{
    public interface INativeObject
    {
        IntPtr Handle { get; }
    }

    /// <summary>An Objective-C selector, by name.</summary>
    public class Selector
    {
        public Selector(string name) { Name = name; }

        public string Name { get; }
    }

    /// <summary>Marks an enum whose values have the native integer size (NSInteger / NSUInteger).</summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public sealed class NativeAttribute : Attribute
    {
        public NativeAttribute() { }
        public NativeAttribute(string nativeName) { NativeName = nativeName; }
        public string NativeName { get; set; }
    }

    [Flags]
    public enum BindingImplOptions
    {
        GeneratedCode = 1,
        Optimizable = 2,
    }

    /// <summary>Marks code written by the binding generator.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class BindingImplAttribute : Attribute
    {
        public BindingImplAttribute(BindingImplOptions options) { Options = options; }
        public BindingImplOptions Options { get; set; }
    }
}
