/*
 * Bundles the Error and string from a geolocation-failure callback as event arguments, both set
 * once at construction and exposed read-only.
 */
using System;

namespace Com.Geocomply.Client {
    public class GeolocationFailedEventArgs : EventArgs {
        private Error p0;
        private string p1;
        public GeolocationFailedEventArgs (Error p0, string p1)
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
