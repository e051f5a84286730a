// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;

namespace Com.Geocomply.Client {
    [global::Android.Runtime.RegisterAttribute("mono/com/geocomply/client/GeoComplyClientDeviceConfigListenerImplementor")]
    internal sealed class IGeoComplyClientDeviceConfigListenerImplementor : global::Java.Lang.Object, IGeoComplyClientDeviceConfigListener {
        object sender;
        /// <summary>
        /// With a zero handle, no Java peer exists yet. An early return means the runtime made this
        /// object from Java, and sender is never set.
        /// </summary>
        public unsafe IGeoComplyClientDeviceConfigListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;
            var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java constructor only after SetHandle has attached the new object to this
            // wrapper.
            JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
            this.sender = sender;
        }

        /// <summary>
        /// True when no handler is attached.
        /// </summary>
        internal static bool __IsEmpty (IGeoComplyClientDeviceConfigListenerImplementor value)
        {
            return value.Handler == null;
        }

#pragma warning disable 0169
        public EventHandler<GeoComplyClientDeviceConfigEventArgs> Handler;
#pragma warning restore 0169
        public bool OnLocationServicesDisabled (global::System.Collections.Generic.ICollection<global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType> p0)
        {
            // With no handler, the Java caller is answered false.
            var __h = Handler;
            if (__h == null)
                return false;
            // Handled starts as true, so a handler that never sets it answers true. All handlers
            // in a multicast delegate share this one args object, so the last write wins.
            var __e = new GeoComplyClientDeviceConfigEventArgs (true, p0);
            __h (sender, __e);
            // The value returned to Java, for example false if a handler set Handled to false and
            // no later handler reset it.
            return __e.Handled;
        }
    }
}
