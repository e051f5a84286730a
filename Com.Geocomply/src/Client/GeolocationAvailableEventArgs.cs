/*
 * Carries the single string from a geolocation-available callback to .NET event handlers,
 * read-only through P0.
 */
using System;

namespace Com.Geocomply.Client {
    public class GeolocationAvailableEventArgs : EventArgs {
        private string p0;
        public GeolocationAvailableEventArgs (string p0)
        {
            this.p0 = p0;
        }
        public string P0 {
            get { return p0; }
        }
    }
}
