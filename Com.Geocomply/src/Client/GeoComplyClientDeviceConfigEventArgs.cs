// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;

namespace Com.Geocomply.Client {
    /// <summary>
    /// Carries the disabled location services of an onLocationServicesDisabled callback; Handled is the callback's answer.
    /// </summary>
    public partial class GeoComplyClientDeviceConfigEventArgs : EventArgs {
        bool handled;
        private global::System.Collections.Generic.ICollection<global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType> p0;
        public GeoComplyClientDeviceConfigEventArgs (bool handled, global::System.Collections.Generic.ICollection<global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType> p0)
        {
            this.handled = handled;
            this.p0 = p0;
        }
        public bool Handled {
            get { return handled; }
            set { handled = value; }
        }
        public global::System.Collections.Generic.ICollection<global::Com.Geocomply.Client.IGeoComplyClient.LocationServiceType> P0 {
            get { return p0; }
        }
    }
}
