/*
 * Sell requests send this as an address plus a ValidateLocationCheckType.
 */
namespace MELNOVIK.ServiceModel.Geolocation
{
    public class LocationAddress
    {
        public string Address { get; set; }
        public ValidateLocationCheckType CheckType { get; set; }
    }
}
