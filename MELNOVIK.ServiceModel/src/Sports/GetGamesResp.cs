/*
 * Returns games with three location results: the position validation, the GeoComply validation and
 * the GeoComply geolocation response. It also implements IPositionValidationResp.
 */
using System.Collections.Generic;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Geolocation;
using MELNOVIK.ServiceModel.GeoComply;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class GetGamesResp : IPositionValidationResp
    {
        [DataMember]
        public IEnumerable<Game> Games { get; set; }

        [DataMember]
        public ValidatePositionResp PositionValidation { get; set; }
        [DataMember]
        public ValidationResp GeoComplyPositionValidationResp { get; set; }
        [DataMember]
        public GCC_GeoLocationResponse GCC_GeoLocationResponse { get; set; }
    }
}
