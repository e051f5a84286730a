/*
 * Selects games by a single LeagueId or a LeagueIds string, with a line type and an odds format,
 * and has no location fields, unlike GetLeagueGamesArgs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Geolocation;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class GetLeagueGamesAnonArgs
    {
        [DataMember]
        public int LeagueId { get; set; }

        [DataMember]
        public string LeagueIds { get; set; }

        [DataMember]
        public int LineTypeId { get; set; }

        [DataMember]
        public OddsFormat OddsFormat { get; set; }
    }
}
