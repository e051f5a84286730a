/*
 * Describes one sporting event for listings and single-game views: league, sport, status, period,
 * dates, the two teams and their pitchers, banners, logo flags, and the current GameLine plus any
 * TntLines. Because of their StringEnumConverter attributes, Json.NET writes the enum members by
 * name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class Game
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int LeagueId { get; set; }
        [DataMember]
        public string LeagueName { get; set; }
        [DataMember]
        public int ParentGameId { get; set; }

        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public Sport Sport { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public GameStat GameStat { get; set; }
        /// <summary>
        /// GameDt and EventDt are separate fields; nothing here derives one from the other, so both
        /// need to be set.
        /// </summary>
        [DataMember]
        public DateTime GameDt { get; set; }
        [DataMember]
        public DateTime EventDt { get; set; }       //same as GameDt but in local timezone
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public Period Period { get; set; }
        [DataMember]
        public string Banner1 { get; set; }
        [DataMember]
        public string Banner2 { get; set; }
        [DataMember]
        public string Heading { get; set; } 
        [DataMember]
        public int VNum { get; set; }
        [DataMember]
        public int HNum { get; set; }
        [DataMember]
        public string VTeam { get; set; }
        [DataMember]
        public string HTeam { get; set; }
        [DataMember]
        public string VPitch { get; set; }
        [DataMember]
        public string HPitch { get; set; }
        /// <summary>
        /// PitchChanged is nullable, so Json.NET writes null when it is unset and the enum member
        /// name otherwise.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public PitchChanged? PitchChanged { get; set; }
        [DataMember]
        public bool HasProps { get; set; }
        [DataMember]
        public bool HasPeriods { get; set; }
        [DataMember]
        public GameLine GameLine { get; set; }  //Not strictly a Game property, but used by both singlegame and query results to deliver this info.
        [DataMember]
        public List<TntLine> TntLines { get; set; }
        [DataMember]
        public bool HTeamLogoFlag { get; set; }
        [DataMember]
        public bool VTeamLogoFlag { get; set; }
        /// <summary>
        /// HomeTeamid keeps its lowercase "id", and that spelling is also its serialized member
        /// name.
        /// </summary>
        [DataMember]
        public int HomeTeamid { get; set; }
        [DataMember]
        public int VisitorTeamId { get; set; }
    }
}
