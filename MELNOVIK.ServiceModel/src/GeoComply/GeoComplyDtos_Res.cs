using System;
using System.Collections.Generic;

namespace MELNOVIK.ServiceModel.GeoComply
{
    //NOTE: A lot of the props are strings, because the ValneRia/Server returns a LOT of them as strings, and is likely easier to just pass around, map, etc. Even
    //      though, obviouslty, some of the'll be dates, nums, decimals, etc.
    
    public class GCC_ErrorMessage
    {
        public string GeoComplyRule { get; set; }
        public string Message { get; set; }
        public string Help { get; set; }
        public GCC_ErrorImages GCC_ErrorImages { get; set; }
    }

    /// <summary>
    /// The constructor creates every nested object, so a fresh instance never has null lists or
    /// location parts.
    /// </summary>
    public class GCC_GeoLocationResponse
    {
        public GCC_GeoLocationResponse()
        {
            this.ErrorMessages = new List<GCC_ErrorMessage>();
            this.GPS = new GCC_GPS();
            this.IP = new GCC_IP();
            this.GSM = new GCC_GSM();
            this.WIFI = new GCC_WIFI();
        }

        public bool IsValid { get; set; }
        /// <summary>
        /// Although the note says seconds, a TimeSpan carries its own unit; set it with
        /// TimeSpan.FromSeconds.
        /// </summary>
        public TimeSpan RePollingTime { get; set; }//Seconds
        public TimeSpan ExpireTime { get; set; }//Seconds
        public GCC_PrimaryLocation PrimaryPlayerGeoLocationIdentifiedBy { get; set; }
        /// <summary>
        /// IList, so the constructor default can be swapped for any list.
        /// </summary>
        public IList<GCC_ErrorMessage> ErrorMessages { get; set; }
        public GCC_GPS GPS { get; set; }
        public GCC_GSM GSM { get; set; }
        public GCC_IP IP { get; set; }
        public GCC_WIFI WIFI { get; set; }
        public bool IsRetry { get; set; }
    }

    public class GCC_LicenseResponse
    {
        public DateTime? Expires { get; set; }
        public string License { get; set; }
        /// <summary>
        /// Lowercase name kept as it appears on the wire; renaming it changes the serialized key.
        /// </summary>
        public bool fetchPlayerLocation { get; set; }
        public bool IsPlayerLoggedIn { get; set; }
    }
}
