/*
 * Request body carrying one GeoComply license string.
 */
namespace MELNOVIK.ServiceModel.GeoComply
{
    public class GeoComplyLicenseReq
    {
        public string License { get; set; }
    }
}
