/*
 * Selects games by LeagueId or the LeagueIds string and carries the caller's Position and
 * encrypted GeoComply string; the line type and odds format appear only in the anonymous variant.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Geolocation;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class GetLeagueGamesArgs
    {
        [DataMember]
        public int LeagueId { get; set; }

        [DataMember]
        public string LeagueIds { get; set; }

        [DataMember]
        public Position Position { get; set; }

        [DataMember]
        public string GeoComplyEncryptedResponse { get; set; }
    }
}
