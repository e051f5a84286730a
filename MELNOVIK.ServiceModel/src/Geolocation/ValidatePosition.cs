/*
 * Defines the position-check request, which holds a single Position. Also defines part of the
 * partial ValidatePositionResp, which carries the validation outcome, whether it was stored and an
 * adjusted accuracy; the game and sell responses embed it.
 */
using MELNOVIK.Model.Geolocation;
using MELNOVIK.ServiceModel.GeoComply;
using MELNOVIK.ServiceModel.Geolocation;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Geolocation
{
    [DataContract]
    public class ValidatePositionArgs
    {
        [DataMember]
        public Position Position { get; set; }
    }

    public partial class ValidatePositionResp
    {
        [DataMember]
        public PositionValidation Validation { get; set; }
        [DataMember]
        public bool ValidationStored { get; set; }
        [DataMember]
        public double AdjustedAccuracy { get; set; }
    }
}
