/*
 * Turns Java geolocation listener callbacks into .NET events. Each callback builds its event-args
 * object and invokes the matching handler field, passing the sender stored at construction.
 * __IsEmpty is true only when neither handler is attached.
 */
using System;
using Android.Runtime;

namespace Com.Geocomply.Client {
    [global::Android.Runtime.RegisterAttribute("mono/com/geocomply/client/GeoComplyClientListenerImplementor")]
    internal sealed class IGeoComplyClientListenerImplementor : global::Java.Lang.Object, IGeoComplyClientListener {
        object sender;
        public unsafe IGeoComplyClientListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java peer already exists, so the Java constructor is not
            // called again.
            if (Handle != IntPtr.Zero)
                return;
            var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
            this.sender = sender;
        }
#pragma warning disable 0169
        public EventHandler<GeolocationAvailableEventArgs> OnGeolocationAvailableHandler;
        internal static bool __IsEmpty (IGeoComplyClientListenerImplementor value)
        {
            return value.OnGeolocationAvailableHandler == null && value.OnGeolocationFailedHandler == null;
        }
#pragma warning restore 0169
        public void OnGeolocationAvailable (string p0)
        {
            // Reading the field into a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            var __h = OnGeolocationAvailableHandler;
            if (__h != null)
                __h (sender, new GeolocationAvailableEventArgs (p0));
        }

#pragma warning disable 0169
        public EventHandler<GeolocationFailedEventArgs> OnGeolocationFailedHandler;
#pragma warning restore 0169
        public void OnGeolocationFailed (Error p0, string p1)
        {
            var __h = OnGeolocationFailedHandler;
            if (__h != null)
                __h (sender, new GeolocationFailedEventArgs (p0, p1));
        }
    }
}
