/*
 * Outcome codes for an attempt to acquire a location fix, with Success fixed at zero.
 */
namespace MELNOVIK.Geolocation
{
    public enum FixAcquisitionResult
    {
        Success = 0,
        /// <summary>
        /// Members after Success take the next values in order, so inserting a member shifts the
        /// numeric value of every later member.
        /// </summary>
        Error,
        NoProvidersAvailable,
        NoPermission,
        TimedOut,
        // Results as the Android classes (MELNOVIK.Geolocation) name them.
        LocationAcquired,
        Timeout,
        LocationServicesUnavailable,
        GeolocationServicesUnavailable,
        ConfigurationInvalid,
        Exception,
        Failed,
        Failure
    }
}
