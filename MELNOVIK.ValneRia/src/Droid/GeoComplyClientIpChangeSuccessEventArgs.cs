/*
 * Event data carrying one read-only IP string, supplied only through the constructor.
 */
using System;

namespace MELNOVIK.ValneRia.Droid
{
    public class GeoComplyClientIpChangeSuccessEventArgs : EventArgs
    {
        public GeoComplyClientIpChangeSuccessEventArgs(string ip)
        {
            Ip = ip;
        }

        public string Ip { get; }
    }
}
