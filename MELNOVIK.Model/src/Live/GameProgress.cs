/*
 * Holds a snapshot of a live game's progress. It has the game, sport and league ids, the progress
 * type and status, an optional match clock and two status texts. It also has scores,
 * sport-specific state such as inning, outs and serving, and a list of scores by period. The
 * nullable fields let a value be absent rather than zero.
 */
using EVROLIN.Model;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Live
{
    [DataContract]
    public class GameProgress
    {
        [DataMember]
        public int GameID { get; set; }
        [DataMember]
        public int SportID { get; set; }
        [DataMember]
        public int LeagueID { get; set; }
        [DataMember]
        public GameProgressType ProgressType { get; set; }
        [DataMember]
        public GameProgressStatus Status { get; set; }
        [DataMember]
        public Nullable<TimeSpan> MatchTime { get; set; }
        [DataMember]
        public string StatusText1 { get; set; }
        [DataMember]
        public string StatusText2 { get; set; }
        [DataMember]
        public Nullable<int> AwayScore { get; set; }
        [DataMember]
        public Nullable<int> HomeScore { get; set; }
        /// <summary>
        /// A second pair of away and home scores, stored apart from the first pair.
        /// </summary>
        [DataMember]
        public Nullable<int> AwayScore2 { get; set; }
        [DataMember]
        public Nullable<int> HomeScore2 { get; set; }
        [DataMember]
        public bool TieBreak { get; set; }
        [DataMember]
        public Nullable<byte> Inning { get; set; }
        [DataMember]
        public string BSCount { get; set; }
        [DataMember]
        public Nullable<byte> Outs { get; set; }
        [DataMember]
        public Nullable<Serving> Serving { get; set; }
        /// <summary>
        /// Each GameProgressPeriod repeats both score pairs for one period number.
        /// </summary>
        [DataMember]
        public List<GameProgressPeriod> Periods { get; set; }
    }
}
