/*
 * Binds a Java interface whose three methods each hand back a Java executor. Two return an
 * `ExecutorService`, and one returns a plain `Executor`.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;

namespace Com.Geocomply.Internal {
    [Register ("com/geocomply/internal/BaseFinalStageWorker", "", "Com.Geocomply.Internal.IBaseFinalStageWorkerInvoker")]
    public interface IBaseFinalStageWorker : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// The JNI signature takes no arguments and returns a Java `ExecutorService`, wrapped as
        /// `IExecutorService`. Rely on the return type, not the method name.
        /// </summary>
        [Register ("CancelReason", "()Ljava/util/concurrent/ExecutorService;", "GetCancelReasonHandler:Com.Geocomply.Internal.IBaseFinalStageWorkerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        global::Java.Util.Concurrent.IExecutorService CancelReason ();

        [Register ("BuildConfig", "()Ljava/util/concurrent/ExecutorService;", "GetBuildConfigHandler:Com.Geocomply.Internal.IBaseFinalStageWorkerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        global::Java.Util.Concurrent.IExecutorService BuildConfig ();

        /// <summary>
        /// Returns the narrower `Executor` interface, so only `execute` is available on the result,
        /// not the shutdown or submit methods of `ExecutorService`.
        /// </summary>
        [Register ("values", "()Ljava/util/concurrent/Executor;", "GetValuesHandler:Com.Geocomply.Internal.IBaseFinalStageWorkerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        global::Java.Util.Concurrent.IExecutor Values ();

    }

}
