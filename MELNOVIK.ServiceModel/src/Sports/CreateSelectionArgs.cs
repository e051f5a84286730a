/*
 * Requests one selection for a game. Play, TeamNum, ExpectedPoints and ExpectedOdds are nullable,
 * so each may be omitted, and Play is written as its enum name through StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CreateSelectionArgs
    {
        [DataMember]
        public int GameId { get; set; }

        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public GamePlay? Play { get; set; }

        [DataMember]
        public int? TeamNum { get; set; }

        [DataMember]
        public float? ExpectedPoints { get; set; }

        [DataMember]
        public int? ExpectedOdds { get; set; }
    }
}
