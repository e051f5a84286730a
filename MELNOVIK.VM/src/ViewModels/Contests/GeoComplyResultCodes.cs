namespace MELNOVIK.ViewModels.Contests
{
    /// <summary>
    /// GeoComply result codes returned in RequestBeaconResp.ErrorCode that the pick flows handle
    /// themselves; ContestPlaySlips.Sports.cs tests the same code as a bare 608.
    /// </summary>
    public enum GeoComplyResultCodes
    {
        /// <summary>
        /// The stored GeoComply licence is no longer valid; it is refreshed with
        /// ValidateGeoComplyLicense and the scan retried once.
        /// </summary>
        NEED_TO_VALIDATE_LICENSE = 608
    }
}
