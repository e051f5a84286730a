using MELNOVIK.Model;

namespace MELNOVIK.ServiceModel.GeoComply
{
    public class GeoComplyDecryptReq
    {
        public string EncryptedString { get; set; }
    }

    public class GCC_GeoLocationRequest
    {
        public string EncryptedResponseFromValneRia { get; set; }
    }

    public class GCC_LicenseRequest
    {
        public string OldLicenseString { get; set; }
    }

    public class GCC_SdkErrorRequest
    {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// All values are strings as they come back; parse numbers such as Lat and dist_to_border with
    /// invariant culture.
    /// </summary>
    public class GCC_GPS
    {
        public string Lat { get; set; }
        public string Lon { get; set; }
        public string Acc { get; set; }
        public string Country_code { get; set; }
        public string Country { get; set; }
        public string Region_code { get; set; }
        public string Region { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string Err { get; set; }	//An error message that is displayed to the player = IsValid is false
        /// <summary>
        /// A value of -1 does not mean a real distance, so check for it before comparing.
        /// </summary>
        public string dist_to_border { get; set; } //	calculated distance to nearest border. may return -1 if bordering state check is set to false in GCC.
        public string Primary { get; set; } //	"GPS", "WiFi" or "Cell". Indicates which of the 3 methods listed returned the primary position in the event any primary or secondary location data is null or 0
        public string Secondary { get; set; } //		"GPS", "WiFi" or "Cell". Indicates which of the 3 methods listed returned the secondary position in the event any primary or secondary location data is null or 0
    }
}
