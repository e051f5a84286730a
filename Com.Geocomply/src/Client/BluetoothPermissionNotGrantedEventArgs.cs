// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;

namespace Com.Geocomply.Client {
    /// <summary>
    /// Carries the message of an onBluetoothPermissionNotGranted callback, unchanged.
    /// </summary>
    public partial class BluetoothPermissionNotGrantedEventArgs : EventArgs {
        private string p0;
        public BluetoothPermissionNotGrantedEventArgs (string p0)
        {
            this.p0 = p0;
        }
        public string P0 {
            get { return p0; }
        }
    }
}
