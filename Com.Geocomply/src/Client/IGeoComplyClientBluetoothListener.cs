/*
 * Binds a Java listener interface with two callbacks, each taking one string, for Bluetooth being
 * disabled or permission not granted.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;

namespace Com.Geocomply.Client {
    [Register ("com/geocomply/client/GeoComplyClientBluetoothListener", "", "Com.Geocomply.Client.IGeoComplyClientBluetoothListenerInvoker")]
    public interface IGeoComplyClientBluetoothListener : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// The JNI signature `(Ljava/lang/String;)V` maps to one string argument and no return
        /// value.
        /// </summary>
        [Register ("onBluetoothDisable", "(Ljava/lang/String;)V", "GetOnBluetoothDisable_Ljava_lang_String_Handler:Com.Geocomply.Client.IGeoComplyClientBluetoothListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnBluetoothDisable (string p0);

        [Register ("onBluetoothPermissionNotGranted", "(Ljava/lang/String;)V", "GetOnBluetoothPermissionNotGranted_Ljava_lang_String_Handler:Com.Geocomply.Client.IGeoComplyClientBluetoothListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void OnBluetoothPermissionNotGranted (string p0);

    }
}
