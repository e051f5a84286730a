/*
 * Binds the main Java listener, which reports either an available geolocation result string or a
 * failure with an `Error` value and a message.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Client {
    [Register ("com/geocomply/client/GeoComplyClientListener", "", "Com.Geocomply.Client.IGeoComplyClientListenerInvoker")]
    public interface IGeoComplyClientListener : global::Android.Runtime.IJavaObject {

        [Register ("onGeolocationAvailable", "(Ljava/lang/String;)V", "GetOnGeolocationAvailable_Ljava_lang_String_Handler:Com.Geocomply.Client.IGeoComplyClientListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnGeolocationAvailable (string p0);

        /// <summary>
        /// `Error` here is the binding's own `Com.Geocomply.Client.Error` type, written fully
        /// qualified so it is not confused with any other `Error`.
        /// </summary>
        [Register ("onGeolocationFailed", "(Lcom/geocomply/client/Error;Ljava/lang/String;)V", "GetOnGeolocationFailed_Lcom_geocomply_client_Error_Ljava_lang_String_Handler:Com.Geocomply.Client.IGeoComplyClientListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnGeolocationFailed (global::Com.Geocomply.Client.Error p0, string p1);

    }
}
