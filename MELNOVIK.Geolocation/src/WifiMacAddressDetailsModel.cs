/*
 * Settable holder for a Wi-Fi network's SSID, BSSID and connection state text.
 */
namespace MELNOVIK.Geolocation
{
    public class WifiMacAddressDetailsModel
    {
        public string SSID { get; set; }
        public string BSSID { get; set; }
        public string ConnectionState { get; set; }
    }
}
