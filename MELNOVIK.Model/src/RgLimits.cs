/*
 * Holds amount limits for deposits and for bets over a day, a week and a month, each with an
 * optional time until which that limit is locked.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model
{
    [DataContract]
    public class RgLimits
    {
        [DataMember]
        public decimal DayDep { get; set; }
        [DataMember]
        public decimal WeekDep { get; set; }
        [DataMember]
        public decimal MonthDep { get; set; }
        [DataMember]
        public decimal DayBet { get; set; }
        [DataMember]
        public decimal WeekBet { get; set; }
        [DataMember]
        public decimal MonthBet { get; set; }
        /// <summary>
        /// Null means no lock time is set; DateTimeOffset keeps the offset, so lock times compare
        /// correctly across time zones.
        /// </summary>
        [DataMember]
        public DateTimeOffset? DayDepLockedUntil { get; set; }
        [DataMember]
        public DateTimeOffset? WeekDepLockedUntil { get; set; }
        [DataMember]
        public DateTimeOffset? MonthDepLockedUntil { get; set; }
        [DataMember]
        public DateTimeOffset? DayBetLockedUntil { get; set; }
        [DataMember]
        public DateTimeOffset? WeekBetLockedUntil { get; set; }
        [DataMember]
        public DateTimeOffset? MonthBetLockedUntil { get; set; }
    }
}
