/*
 * Event data for a failed IP change: an integer code, a message and a long timestamp, all set once
 * in the constructor.
 */
using System;

namespace MELNOVIK.ValneRia.Droid
{
    public class GeoComplyClientIpChangeFailureEventArgs : EventArgs
    {
        public GeoComplyClientIpChangeFailureEventArgs(int errorCode, string errorMessage, long timestamp)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            Timestamp = timestamp;
        }

        public int ErrorCode { get; }
        public string ErrorMessage { get; }
        public long Timestamp { get; }
    }
}
