/*
 * Binds a Java listener with success and failure callbacks about the device's IP check.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Client {
    [Register ("com/geocomply/client/GeoComplyClientIpChangeListener", "", "Com.Geocomply.Client.IGeoComplyClientIpChangeListenerInvoker")]
    public interface IGeoComplyClientIpChangeListener : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// Descriptor `(ILjava/lang/String;J)V` maps to an int, a string and a 64-bit long. The
        /// long corresponds to Java `long`, not `int`.
        /// </summary>
        [Register ("onMyIpFailure", "(ILjava/lang/String;J)V", "GetOnMyIpFailure_ILjava_lang_String_JHandler:Com.Geocomply.Client.IGeoComplyClientIpChangeListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnMyIpFailure (int p0, string p1, long p2);

        [Register ("onMyIpSuccess", "(Ljava/lang/String;)V", "GetOnMyIpSuccess_Ljava_lang_String_Handler:Com.Geocomply.Client.IGeoComplyClientIpChangeListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnMyIpSuccess (string p0);

    }
}
