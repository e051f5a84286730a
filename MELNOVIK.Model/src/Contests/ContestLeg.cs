/*
 * Describes one leg of a contest: its number and label, the pick cutoff time, its status, and how
 * many picks regular play and 2x play need.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class ContestLeg
    {
        [DataMember]
        public Int32 ContestId { get; set; }
        [DataMember]
        public byte Leg { get; set; }
        [DataMember]
        public String LegDesc { get; set; }
        /// <summary>
        /// DateTime carries no offset, so the sender and the reader must agree on the time zone of
        /// the cutoff.
        /// </summary>
        [DataMember]
        public DateTime PickCutoff { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember]
        public ContestLegStatus LegStatus { get; set; }
        /// <summary>
        /// # of Picks needed for regular play
        /// </summary>
        [DataMember]
        public byte NumPicks { get; set; }
        /// <summary>
        /// # of Picks needed for 2x play
        /// </summary>
        [DataMember]
        public byte NumPicks2X { get; set; }
    }
}
