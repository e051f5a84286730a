/*
 * Binds a Java listener that is told which location service types are disabled, and answers Java
 * with a boolean.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;

namespace Com.Geocomply.Client {
    [Register ("com/geocomply/client/GeoComplyClientDeviceConfigListener", "", "Com.Geocomply.Client.IGeoComplyClientDeviceConfigListenerInvoker")]
    public interface IGeoComplyClientDeviceConfigListener : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// The Java `Set` arrives as a nullable `ICollection`, and its elements may also be null.
        /// The bool returned goes back to the Java caller.
        /// </summary>
        [Register ("onLocationServicesDisabled", "(Ljava/util/Set;)Z", "GetOnLocationServicesDisabled_Ljava_util_Set_Handler:Com.Geocomply.Client.IGeoComplyClientDeviceConfigListenerInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        bool OnLocationServicesDisabled (global::System.Collections.Generic.ICollection<global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType?>? p0);

    }
}
