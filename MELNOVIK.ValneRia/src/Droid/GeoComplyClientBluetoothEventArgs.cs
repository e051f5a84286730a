/*
 * Event data holding one read-only message string, fixed when the constructor runs.
 */
using System;

namespace MELNOVIK.ValneRia.Droid
{
    public class GeoComplyClientBluetoothEventArgs : EventArgs
    {
        public string Message { get; }
        public GeoComplyClientBluetoothEventArgs(string message)
        {
            Message = message;
        }

    }
}
