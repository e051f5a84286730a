/*
 * Exception for unavailable location services: a GeolocationException offering message-only and
 * inner-exception-wrapping constructors.
 */
using System;

namespace MELNOVIK.Geolocation
{
    public class LocationServicesUnavailableException : GeolocationException
    {
        public LocationServicesUnavailableException(string message) : base(message) { }
        public LocationServicesUnavailableException(string message, Exception inner) : base(message, inner) { }
    }
}
