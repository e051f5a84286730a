/*
 * Reports whether an address passed a check, returning the address, its check type and a Position.
 */
namespace MELNOVIK.ServiceModel.Geolocation
{
    using Model.Geolocation;

    public class ValidateLocationAddressResp
    {
        public bool IsValid { get; set; }
        public Position Position { get; set; }
        public string Address { get; set; }
        public ValidateLocationCheckType CheckType { get; set; }
    }
}
