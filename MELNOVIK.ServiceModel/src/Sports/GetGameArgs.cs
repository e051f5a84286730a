/*
 * Identifies a single game by its integer GameId; no location data travels with it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class GetGameArgs
    {
        [DataMember]
        public int GameId { get; set; }
    }
}
