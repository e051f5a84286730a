namespace MELNOVIK.ServiceModel.Analytics
{
    /// <summary>
    /// Reports the app version the player runs.
    /// </summary>
    public class PlayerAppVersion
    {
        /// <summary>
        /// This is the client version of the player's app
        /// </summary>
        public string AppVersion { get; set; }
    }
}
