/*
 * Binds a Java listener called when geolocation cancellation finishes, with a flag and a string.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Client {
    [Register ("com/geocomply/client/GeoComplyClientGeolocationCancellationListener", "", "Com.Geocomply.Client.IGeoComplyClientGeolocationCancellationListenerInvoker")]
    public interface IGeoComplyClientGeolocationCancellationListener : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// Descriptor `(ZLjava/lang/String;)V` means a Java boolean, then a string, and a void
        /// return.
        /// </summary>
        [Register ("onGeolocationCancellationFinished", "(ZLjava/lang/String;)V", "GetOnGeolocationCancellationFinished_ZLjava_lang_String_Handler:Com.Geocomply.Client.IGeoComplyClientGeolocationCancellationListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnGeolocationCancellationFinished (bool p0, string p1);

    }
}
