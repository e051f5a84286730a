using System;

namespace MELNOVIK.Geolocation {

    /// <summary>
    /// Parameters for the FixAcquisitionCompleted event.
    /// </summary>

    public class FixAcquisitionCompletedParams {

        /// <summary>
        /// Used when no fix or error is available; Fix and Error are both null and only this
        /// overload can set RecommendDisableWifi to true.
        /// </summary>
        public FixAcquisitionCompletedParams(FixAcquisitionResult result, bool recommendDisableWifi = false) {
            Result = result;
            Fix = null;
            Error = null;
            RecommendDisableWifi = recommendDisableWifi;
        }

        /// <summary>
        /// Success path: Fix carries the result and Error stays null, so callers can test Fix for
        /// null to detect success.
        /// </summary>
        public FixAcquisitionCompletedParams(FixAcquisitionResult result, LocationFix fix) {
            Result = result;
            Fix = fix;
            Error = null;
            RecommendDisableWifi = false;
        }

        /// <summary>
        /// Failure path: Error carries the exception and Fix stays null, so exactly one of Fix and
        /// Error is set here.
        /// </summary>
        public FixAcquisitionCompletedParams(FixAcquisitionResult result, Exception error) {
            Result = result;
            Fix = null;
            Error = error;
            RecommendDisableWifi = false;
        }


        /// <summary>
        /// Result of the fix acquisition attempt.
        /// </summary>

        public FixAcquisitionResult Result { get; }


        /// <summary>
        /// Non-null to indicate success.  Result is FixAcquisitionResult.Success and this fix is defined.
        /// </summary>

        public LocationFix Fix { get; }


        /// <summary>
        /// Non-null to indicate an error.  The result may be FixAcquisitionResult.Failed and this exception defined.
        /// </summary>

        public Exception Error { get; }


        /// <summary>
        /// True to recommend disable wifi, used to indicate whether it may help with some network location providers to get a better fix.
        /// </summary>

        public bool RecommendDisableWifi { get; }

    }

}
