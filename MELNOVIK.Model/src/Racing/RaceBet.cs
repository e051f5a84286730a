/*
 * Describes a race bet: its type, unit and total stake, track, race date and number, and the
 * RaceBetLeg entries that hold the chosen runners for each leg.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Racing
{
    [DataContract]
    public class RaceBet
    {
        [DataMember]
        public RaceBetType BetType { get; set; }
        [DataMember]
        public decimal UnitStake { get; set; }
        [DataMember]
        public decimal TotalStake { get; set; }
        [DataMember]
        public string TrackName { get; set; }
        [DataMember]
        public DateTime RaceDate { get; set; }
        [DataMember]
        public int RaceNumber { get; set; }
        [DataMember]
        public List<RaceBetLeg> Legs { get; set; }
    }
}
