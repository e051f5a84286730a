/*
 * Binds a Java listener told when updating stops, with an `Error` value and a string.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Client {
    [Register ("com/geocomply/client/GeoComplyClientStopUpdatingListener", "", "Com.Geocomply.Client.IGeoComplyClientStopUpdatingListenerInvoker")]
    public interface IGeoComplyClientStopUpdatingListener : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// Same parameter shape as the failure callback of the main listener: an `Error`, then a
        /// string.
        /// </summary>
        [Register ("onStopUpdating", "(Lcom/geocomply/client/Error;Ljava/lang/String;)V", "GetOnStopUpdating_Lcom_geocomply_client_Error_Ljava_lang_String_Handler:Com.Geocomply.Client.IGeoComplyClientStopUpdatingListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnStopUpdating (global::Com.Geocomply.Client.Error p0, string p1);

    }
}
