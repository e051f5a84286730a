/*
 * Selects one game by id with a line type id and an OddsFormat; unlike GetGameAndChildrenArgs, it
 * carries no Position or GeoComply string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Geolocation;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class GetGameAndChildrenAnonArgs
    {
        [DataMember]
        public int GameId { get; set; }

        [DataMember]
        public int LineTypeId { get; set; }

        [DataMember]
        public OddsFormat OddsFormat { get; set; }
    }
}
