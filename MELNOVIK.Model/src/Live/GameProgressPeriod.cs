/*
 * Holds the away and home scores for one numbered period of a live game, in the same two nullable
 * pairs that GameProgress uses.
 */
using System.Runtime.Serialization;
using System;
using EVROLIN.Model;

namespace MELNOVIK.Model.Live
{
    [DataContract]
    public class GameProgressPeriod
    {
        [DataMember]
        public int Period { get; set; }
        [DataMember]
        public Nullable<int> AwayScore { get; set; }
        [DataMember]
        public Nullable<int> HomeScore { get; set; }
        [DataMember]
        public Nullable<int> AwayScore2 { get; set; }
        [DataMember]
        public Nullable<int> HomeScore2 { get; set; }
    }
}
