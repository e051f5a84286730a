/*
 * Binds a Java interface with one method that takes an HTTP connection and a logger.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using Java.Net;
using Com.Geocomply.Interfaces;

namespace Com.Geocomply.Internal {
    [Register ("com/geocomply/internal/GeoComplyClientBootBroadcastReceiver", "", "Com.Geocomply.Internal.IGeoComplyClientBootBroadcastReceiverInvoker")]
    public interface IGeoComplyClientBootBroadcastReceiver : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// Both parameters are nullable here. The signature takes a `java.net.HttpURLConnection`
        /// and the logging interface, and returns void.
        /// </summary>
        [Register ("values", "(Ljava/net/HttpURLConnection;Lcom/geocomply/interfaces/ILogger;)V", "GetValues_Ljava_net_HttpURLConnection_Lcom_geocomply_interfaces_ILogger_Handler:Com.Geocomply.Internal.IGeoComplyClientBootBroadcastReceiverInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        void Values (global::Java.Net.HttpURLConnection? p0, global::Com.Geocomply.Interfaces.ILogger? p1);

    }
}
