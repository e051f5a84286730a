/*
 * Holds the int, string and long from an IP-lookup failure callback, exposed read-only as P0, P1
 * and P2 in argument order.
 */
using System;

namespace Com.Geocomply.Client {
    public class MyIpFailureEventArgs : EventArgs {
        private int p0;
        private string p1;
        private long p2;
        public MyIpFailureEventArgs (int p0, string p1, long p2)
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
        }
        public int P0 {
            get { return p0; }
        }
        public string P1 {
            get { return p1; }
        }
        public long P2 {
            get { return p2; }
        }
    }
}
