/*
 * One team line as a data contract: team number and name, Odds as a string beside the integer
 * RawOdds, and a TntResult that Json.NET writes by member name.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class TntLine
    {
        [DataMember]
        public int TeamNumber { get; set; }
        [DataMember]
        public string TeamName { get; set; }
        [DataMember]
        public string Odds { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public TntResult Result { get; set; }
        [DataMember]
        public int RawOdds { get; set; }
    }
}
