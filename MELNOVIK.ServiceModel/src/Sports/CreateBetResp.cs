/*
 * Returns a WagerUnsold, the type that SellBetsArgs.Wagers later takes for selling, plus the
 * GeoComply validation result and geolocation response.
 */
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.GeoComply;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CreateBetResp 
    {
        [DataMember]
        public WagerUnsold Wager { get; set; }

        [DataMember]
        public ValidationResp GeoComplyPositionValidationResp { get; set; }
        [DataMember]
        public GCC_GeoLocationResponse GCC_GeoLocationResponse { get; set; }
    }
}
