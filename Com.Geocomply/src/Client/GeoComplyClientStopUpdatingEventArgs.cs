// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;

namespace Com.Geocomply.Client {
    /// <summary>
    /// Carries the Error value and text of an onStopUpdating callback, unchanged.
    /// </summary>
    public partial class GeoComplyClientStopUpdatingEventArgs : EventArgs {
        private Error p0;
        private string p1;
        public GeoComplyClientStopUpdatingEventArgs (Error p0, string p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }
        public Error P0 {
            get { return p0; }
        }
        public string P1 {
            get { return p1; }
        }
    }
}
