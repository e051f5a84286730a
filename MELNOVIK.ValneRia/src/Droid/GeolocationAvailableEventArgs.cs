/*
 * Event data wrapping one read-only data string, set only by the constructor.
 */
using System;

namespace MELNOVIK.ValneRia.Droid
{
    public class GeolocationAvailableEventArgs : EventArgs
    {
        public GeolocationAvailableEventArgs(string data)
        {
            Data = data;
        }

        public string Data { get; }
    }
}
