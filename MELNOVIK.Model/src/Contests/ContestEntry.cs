/*
 * Carries one entry in a contest, linked by ContestId, with its sequence number, wager format and
 * three wager counters for the current leg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class ContestEntry
    {
        [DataMember]
        public Int32 Id { get; set; }
        [DataMember]
        public Int32 ContestId { get; set; }
        /// <summary>
        /// Being bytes, the sequence and the three counters below each hold only 0 to 255.
        /// </summary>
        [DataMember]
        public byte EntrySeq { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public WagerFormat WagerFormat { get; set; }
        [DataMember]
        public byte ExistingCurrentLegWagers { get; set; }
        [DataMember]
        public byte ExistingCurrentLegWagers2X { get; set; }
        [DataMember]
        public byte ExistingCurrentLegWagers1XMand { get; set; }
    }
}
