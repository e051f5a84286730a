/*
 * Defines the serializable contest record, with its id, name, type, status and two pick flags, so
 * both DataContractSerializer and Json.NET can read and write it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class Contest
    {
        [DataMember]
        public Int32 Id { get; set; }
        [DataMember]
        public String Name { get; set; }
        /// <summary>
        /// Json.NET writes this enum as its member name rather than its number, and the same holds
        /// for Status below.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContestType ContestType { get; set; }

        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContestStatus Status { get; set; }
        [DataMember]
        public Boolean AllowEposPicks { get; set; }
        [DataMember]
        public Boolean AllowAwPicks { get; set; }
    }
}
