/*
 * Bet submission request carrying the wager together with three kinds of location data: a model
 * Position, an encrypted GeoComply response string and a LocationAddress.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class SubmitSportsBetArgs
    {
        [DataMember] public Model.Contests.ContestWager Wager { get; set; }
        [DataMember] public Model.Geolocation.Position Position { get; set; }
        [DataMember] public String GeoComplyEncryptedResponse { get; set; }
        [DataMember] public ServiceModel.Geolocation.LocationAddress LocationAddress { get; set; }
    }

}
