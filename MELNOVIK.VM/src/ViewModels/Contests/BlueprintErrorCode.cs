namespace MELNOVIK.ViewModels.Contests
{
    /// <summary>
    /// Error codes of a beacon scan (RequestBeaconResp.ErrorCode) that the pick flows handle
    /// themselves.
    /// </summary>
    public enum BlueprintErrorCode
    {
        /// <summary>
        /// Bluetooth permission was refused, so no beacon could be found.
        /// </summary>
        BLUETOOTH_DENIED = 0
    }
}
