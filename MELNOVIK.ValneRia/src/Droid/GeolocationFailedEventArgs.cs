/*
 * Event data for a failed geolocation: an Error value from Com.Geocomply.Client and a message,
 * both fixed at construction.
 */
using Com.Geocomply.Client;
using System;

namespace MELNOVIK.ValneRia.Droid
{
    public class GeolocationFailedEventArgs : EventArgs
    {

        public GeolocationFailedEventArgs(Error errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public Error ErrorCode { get;}
        public string ErrorMessage { get; }
    }
}
