/*
 * Event data pairing an Error value from the Com.Geocomply.Client namespace with a message string;
 * both are read-only after construction.
 */
using Com.Geocomply.Client;
using System;

namespace MELNOVIK.ValneRia.Droid
{
    public class GeoComplyClientStopUpdatingEventArgs : EventArgs
    {
        public GeoComplyClientStopUpdatingEventArgs(Error errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public Error ErrorCode { get; }
        public string ErrorMessage { get; }
    }
}
