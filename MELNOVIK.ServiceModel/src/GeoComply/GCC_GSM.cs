/*
 * GSM-based location estimate as GeoComply strings: coordinates, accuracy, country, region, city,
 * street, an error field, and primary and secondary values; numeric values are also kept as
 * strings.
 */
namespace MELNOVIK.ServiceModel.GeoComply
{
    public class GCC_GSM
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
        public string Err { get; set; }
        public string Primary { get; set; }
        public string Secondary { get; set; }
    }
}
