/*
 * Game-level fields that every wager detail shares: game id, sport, start time, descriptions,
 * teams, line, play, points, odds, pitchers, points purchased, key flag and result. Sport,
 * ListedPitch and Result serialize by enum name in Json.NET.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class WagerDetailBase 
    {
        /// <summary>
        /// Every detail starts with Play set to GamePlay.None and TntTeamNum at 0, so a detail
        /// whose play is never assigned still passes the play check in Selection.IsTeasable.
        /// </summary>
        public WagerDetailBase()
        {
            Play = GamePlay.None;
            TntTeamNum = 0;
        }

        [DataMember]
        public int GameId { get; set; }                             
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public Sport Sport { get; set; }                                                 
        [DataMember]
        public DateTime GameDateTime { get; set; }                 
        [DataMember]
        public string Desc { get; set; }                          
        [DataMember]
        public string CompleteDesc { get; set; }                   
        [DataMember]
        public string LeagueDesc { get; set; }                         
        [DataMember]
        public string Team { get; set; }                         
        [DataMember]
        public string Line { get; set; }                         
        /// <summary>
        /// Play has no StringEnumConverter, so Json.NET writes it as a number, while Sport,
        /// ListedPitch and Result go out as names.
        /// </summary>
        [DataMember]
        public GamePlay Play { get; set; }                         
        /// <summary>
        /// Points and Odds are nullable, so an unset value serializes as null rather than 0.
        /// </summary>
        [DataMember]
        public float? Points { get; set; }                
        [DataMember]
        public int? Odds { get; set; }                         
        /// <summary>
        /// Stays 0 after construction; this class gives it no other value.
        /// </summary>
        [DataMember]
        public int TntTeamNum { get; set; }                         
        [DataMember]
        public string Heading { get; set; }                         
        [DataMember]
        public string VTeam { get; set; }                         
        [DataMember]
        public string HTeam { get; set; }                         
        [DataMember]
        public string VPitch { get; set; }                         
        [DataMember]
        public string HPitch { get; set; }                       
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ListedPitcher ListedPitch { get; set; }                       
        [DataMember]
        public float PointsPurch { get; set; }                       
        [DataMember]
        public bool Key { get; set; }                       
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public WagerResult Result { get; set; }                         
    }
}
