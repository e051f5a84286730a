/*
 * Bridges a Java IP-change listener to .NET events. Java calls OnMyIpSuccess or OnMyIpFailure on
 * this object, which wraps the arguments in an event-args object and invokes the matching handler
 * field with the sender given at construction. A handler left null turns its callback into a
 * no-op. __IsEmpty is true only when both handlers are null.
 */
using System;
using Android.Runtime;

namespace Com.Geocomply.Client {
    [global::Android.Runtime.RegisterAttribute("mono/com/geocomply/client/GeoComplyClientIpChangeListenerImplementor")]
    internal sealed class IGeoComplyClientIpChangeListenerImplementor : global::Java.Lang.Object, IGeoComplyClientIpChangeListener {
        object sender;
        public unsafe IGeoComplyClientIpChangeListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java peer already exists, so no new Java object is
            // created.
            if (Handle != IntPtr.Zero)
                return;
            // Creates the Java peer through its no-argument constructor and takes ownership of the
            // returned local reference before construction is finished.
            var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
            this.sender = sender;
        }
#pragma warning disable 0169
        public EventHandler<MyIpFailureEventArgs> OnMyIpFailureHandler;
        internal static bool __IsEmpty (IGeoComplyClientIpChangeListenerImplementor value)
        {
            return value.OnMyIpFailureHandler == null && value.OnMyIpSuccessHandler == null;
        }
#pragma warning restore 0169
        public void OnMyIpFailure (int p0, string p1, long p2)
        {
            var __h = OnMyIpFailureHandler;
            if (__h != null)
                __h (sender, new MyIpFailureEventArgs (p0, p1, p2));
        }

#pragma warning disable 0169
        public EventHandler<MyIpSuccessEventArgs> OnMyIpSuccessHandler;
#pragma warning restore 0169
        public void OnMyIpSuccess (string p0)
        {
            var __h = OnMyIpSuccessHandler;
            if (__h != null)
                __h (sender, new MyIpSuccessEventArgs (p0));
        }
    }
}
