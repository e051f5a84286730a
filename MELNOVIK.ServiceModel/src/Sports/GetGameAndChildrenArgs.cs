/*
 * Selects one game by id and carries the caller's Position and encrypted GeoComply string; the
 * line type and odds format appear only in the anonymous variant.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Geolocation;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Geolocation;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class GetGameAndChildrenArgs
    {
        [DataMember]
        public int GameId { get; set; }

        [DataMember]
        public Position Position { get; set; }

        [DataMember]
        public string GeoComplyEncryptedResponse { get; set; }
    }
}
