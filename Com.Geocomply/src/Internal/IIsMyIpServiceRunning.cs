/*
 * Binds a Java interface with one method that turns an input stream plus client and logger objects
 * into a Java object.
 */
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;
using System.IO;
using Com.Geocomply.Client;
using Com.Geocomply.Interfaces;

namespace Com.Geocomply.Internal {
    [Register ("com/geocomply/internal/isMyIpServiceRunning", "", "Com.Geocomply.Internal.IIsMyIpServiceRunningInvoker")]
    public interface IIsMyIpServiceRunning : global::Android.Runtime.IJavaObject {

        /// <summary>
        /// The Java `InputStream` parameter is exposed as a `System.IO.Stream`. Every argument and
        /// the returned `Java.Lang.Object` may be null, and the caller must cast the result to
        /// whatever Java type it expects.
        /// </summary>
        [Register ("CancelReason", "(Ljava/io/InputStream;Lcom/geocomply/client/Error;Ljava/lang/String;Lcom/geocomply/client/fromCode;Lcom/geocomply/interfaces/ILogger;)Ljava/lang/Object;", "GetCancelReason_Ljava_io_InputStream_Lcom_geocomply_client_Error_Ljava_lang_String_Lcom_geocomply_client_fromCode_Lcom_geocomply_interfaces_ILogger_Handler:Com.Geocomply.Internal.IIsMyIpServiceRunningInvoker, MELNOVIK.GCCoreSDKBinding.Droid")]
        global::Java.Lang.Object? CancelReason (global::System.IO.Stream? p0, global::Com.Geocomply.Client.Error? p1, string? p2, global::Com.Geocomply.Client.FromCode? p3, global::Com.Geocomply.Interfaces.ILogger? p4);

    }
}
