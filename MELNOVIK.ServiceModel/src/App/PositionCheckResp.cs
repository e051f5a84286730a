/*
 * Response carrying the ValidatePositionResp from a position check; like SubmitSportsBetResp, it
 * implements IPositionValidationResp.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.App
{
    [DataContract]
    public class PositionCheckResp : ServiceModel.Geolocation.IPositionValidationResp
    {
        // ReSharper disable once InconsistentNaming
        [DataMember]
        public ServiceModel.Geolocation.ValidatePositionResp PositionValidation { get; set; }
    }

}
