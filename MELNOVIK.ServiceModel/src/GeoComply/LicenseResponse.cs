/*
 * License string with a nullable DateTime expiry.
 */
using System;

namespace MELNOVIK.ServiceModel.GeoComply
{
    public class LicenseResponse
    {
        public DateTime? Expires { get; set; }
        public string License { get; set; }
    }
}
