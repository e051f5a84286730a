// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;
using Android.Runtime;

namespace Com.Geocomply.Client {
    /// <summary>
    /// The Java class name under which this type is registered, which is how Java code calls into
    /// it.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("mono/com/geocomply/client/GeoComplyClientBluetoothListenerImplementor")]
    internal sealed class IGeoComplyClientBluetoothListenerImplementor : global::Java.Lang.Object, IGeoComplyClientBluetoothListener {
        object sender;
        /// <summary>
        /// The base is given a zero handle, so no Java object exists yet. If the runtime already
        /// set a handle while creating this object from the Java side, the constructor returns
        /// early and sender stays null.
        /// </summary>
        public unsafe IGeoComplyClientBluetoothListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;
            // The next three steps must stay in this order. StartCreateInstance allocates the Java
            // object for this registered type, SetHandle makes it this object's peer, and
            // FinishCreateInstance then runs its no-argument constructor.
            var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
            this.sender = sender;
        }

        /// <summary>
        /// True only when neither callback has a handler, meaning the listener has nothing to
        /// forward.
        /// </summary>
        internal static bool __IsEmpty (IGeoComplyClientBluetoothListenerImplementor value)
        {
            return value.OnBluetoothDisableHandler == null && value.OnBluetoothPermissionNotGrantedHandler == null;
        }

#pragma warning disable 0169
        public EventHandler<BluetoothDisableEventArgs> OnBluetoothDisableHandler;
#pragma warning restore 0169
        public void OnBluetoothDisable (string p0)
        {
            // Copies the delegate before testing it, so a handler removed on another thread
            // between the check and the call cannot cause a NullReferenceException. With no
            // handler, the callback is ignored.
            var __h = OnBluetoothDisableHandler;
            if (__h != null)
                __h (sender, new BluetoothDisableEventArgs (p0));
        }

#pragma warning disable 0169
        public EventHandler<BluetoothPermissionNotGrantedEventArgs> OnBluetoothPermissionNotGrantedHandler;
#pragma warning restore 0169
        public void OnBluetoothPermissionNotGranted (string p0)
        {
            var __h = OnBluetoothPermissionNotGrantedHandler;
            if (__h != null)
                __h (sender, new BluetoothPermissionNotGrantedEventArgs (p0));
        }
    }
}
