// Written to complete the generated binding: this type is referenced by the binding but was declared nowhere.
using System;

namespace Com.Geocomply.Client {
    /// <summary>
    /// Carries the level and text of an onLogUpdated callback, unchanged.
    /// </summary>
    public partial class GeoComplyClientLogEventArgs : EventArgs {
        private global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel p0;
        private string p1;
        public GeoComplyClientLogEventArgs (global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel p0, string p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }
        public global::Com.Geocomply.Client.IGeoComplyClientLogListener.LogLevel P0 {
            get { return p0; }
        }
        public string P1 {
            get { return p1; }
        }
    }
}
