// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;

namespace Com.Geocomply.Client {
    [global::Android.Runtime.RegisterAttribute("mono/com/geocomply/client/GeoComplyClientLogListenerImplementor")]
    internal sealed class IGeoComplyClientLogListenerImplementor : global::Java.Lang.Object, IGeoComplyClientLogListener {
        object sender;
        /// <summary>
        /// If the handle is already set, the runtime built this object from Java and sender remains
        /// null. Otherwise a new Java peer is created and then constructed.
        /// </summary>
        public unsafe IGeoComplyClientLogListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;
            var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
            this.sender = sender;
        }

        /// <summary>
        /// True when no handler is attached.
        /// </summary>
        internal static bool __IsEmpty (IGeoComplyClientLogListenerImplementor value)
        {
            return value.Handler == null;
        }

#pragma warning disable 0169
        public EventHandler<GeoComplyClientLogEventArgs> Handler;
#pragma warning restore 0169
        public void OnLogUpdated (global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel p0, string p1)
        {
            // Local copy guards against the handler being removed between the check and the call.
            // Each call wraps the level and text unchanged in a new args object.
            var __h = Handler;
            if (__h != null)
                __h (sender, new GeoComplyClientLogEventArgs (p0, p1));
        }
    }
}
