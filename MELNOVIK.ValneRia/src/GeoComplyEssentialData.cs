namespace MELNOVIK.ValneRia
{
    /// <summary>
    /// What a location request needs about the player: the account number as the SDK's user id, the
    /// reason text, the session id sent as a custom field, and the licence from GCC_GetLicense. Filled
    /// at login; licenseCode is refreshed when it is empty or the licence expires.
    /// </summary>
    public class GeoComplyEssentialData
    {
        public string userName;
        public string locationReason;
        public int playerSessionId;
        public string licenseCode;
    }
}
