// Stand-in for the Android SDK's Android.Content namespace (Context, ContextWrapper) and Android.Content.PM
// (PackageInfo) (no Android SDK can be had here).
using System;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Content.PM
{
    [Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public PackageInfo() { }
        protected PackageInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
