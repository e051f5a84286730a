// Stand-in for the Android SDK's Java.Util namespace (UUID, Locale, IObserver) and Java.Util.Concurrent
// (IExecutor, IExecutorService) (no Android SDK can be had here).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Util
{
    [Register("java/util/UUID", DoNotGenerateAcw = true)]
    public sealed class UUID : Java.Lang.Object
    {
        public UUID(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object
    {
        public Locale(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/util/Observer", "", "Java.Util.IObserverInvoker")]
    public interface IObserver : IJavaObject, IJavaPeerable
    {
    }
}

namespace Java.Util.Concurrent
{
    /// <summary>
    /// This interface declares no Execute method, unlike the Android SDK's IExecutor.
    /// </summary>
    [Register("java/util/concurrent/Executor", "", "Java.Util.Concurrent.IExecutorInvoker")]
    public interface IExecutor : IJavaObject, IJavaPeerable
    {
    }

    [Register("java/util/concurrent/ExecutorService", "", "Java.Util.Concurrent.IExecutorServiceInvoker")]
    public interface IExecutorService : IExecutor
    {
    }
}
