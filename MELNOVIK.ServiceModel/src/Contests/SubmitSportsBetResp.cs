/*
 * Bet submission result: the wager, an ETSN string and the sale time, plus the outcome of the
 * position validation and the GeoComply validation along with the GeoComply geolocation response.
 */
using System;
using System.Runtime.Serialization;
using MELNOVIK.ServiceModel.Geolocation;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class SubmitSportsBetResp : ServiceModel.Geolocation.IPositionValidationResp
    {
        [DataMember] public Model.Contests.ContestWager Wager { get; set; }
        [DataMember] public String ETSN { get; set; }
        [DataMember] public DateTime SoldDt { get; set; }
        /// <summary>
        /// Satisfies IPositionValidationResp, which PositionCheckResp implements through the same
        /// member.
        /// </summary>
        [DataMember] public ServiceModel.Geolocation.ValidatePositionResp PositionValidation { get; set; }
        [DataMember] public ServiceModel.GeoComply.ValidationResp GeoComplyPositionValidationResp { get; set; }
        [DataMember] public ServiceModel.GeoComply.GCC_GeoLocationResponse GCC_GeoLocationResponse { get; set; }
    }

}
