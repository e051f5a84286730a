/*
 * Binds a Java interface with one generic type parameter and one method that consumes a value of
 * that type.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Provider.Base {
    /// <summary>
    /// The Java type parameter `DataOutput` is recorded only as metadata. In C# the interface is
    /// not generic, so the parameter is erased to `Java.Lang.Object`.
    /// </summary>
    [global::Android.Runtime.Register ("com/geocomply/provider/base/values", "", "Com.Geocomply.Provider.Base.IValuesInvoker")]
    [global::Java.Interop.JavaTypeParametersAttribute (new string[]{"DataOutput"})]
    public interface IValues : global::Android.Runtime.IJavaObject {
        // Accepts the erased `Java.Lang.Object`. Callers must pass a Java object of the type the
        // Java side expects.
        [global::Android.Runtime.Register ("CancelReason", "(Ljava/lang/Object;)V", "GetCancelReason_Ljava_lang_Object_Handler:Com.Geocomply.Provider.Base.IValuesInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void CancelReason (global::Java.Lang.Object p0);
    }
}
