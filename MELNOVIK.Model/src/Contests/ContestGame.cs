/*
 * Describes one game offered in a contest leg. It holds the contest and leg it belongs to, which
 * bet kinds are mandatory, the teams, heading and start time, and its ContestGameLine prices.
 * Sport and GameStat come from the Sports model and are written to JSON by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class ContestGame
    {
        [DataMember]
        public Int32 ContestId { get; set; }
        [DataMember]
        public byte Leg { get; set; }
        /// <summary>
        /// These four flags are set one by one; nothing here stops several of them from being true
        /// at once.
        /// </summary>
        [DataMember]
        public Boolean SpreadMandatory { get; set; }
        [DataMember]
        public Boolean TotalMandatory { get; set; }
        [DataMember]
        public Boolean MoneylineMandatory { get; set; }
        [DataMember]
        public Boolean TotalScoreMandatory { get; set; }
        [DataMember]
        public Int32 GameId { get; set; }
        [DataMember]
        public String LeagueName { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public MELNOVIK.Model.Sports.Sport Sport { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public MELNOVIK.Model.Sports.GameStat GameStat { get; set; }
        [DataMember]
        public DateTime GameDt { get; set; }
        [DataMember]
        public String Heading { get; set; }
        [DataMember]
        public String VTeam { get; set; }
        [DataMember]
        public String HTeam { get; set; }
        [DataMember]
        public List<ContestGameLine> Lines { get; set; }
    }
}
