/*
 * Wraps the single string from an IP-lookup success callback for .NET event handlers.
 */
using System;

namespace Com.Geocomply.Client {
    public class MyIpSuccessEventArgs : EventArgs {
        private string p0;
        public MyIpSuccessEventArgs (string p0)
        {
            this.p0 = p0;
        }
        public string P0 {
            get { return p0; }
        }
    }
}
