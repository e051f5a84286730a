/*
 * Describes one player's RG limits as a serialized data contract: deposit and bet limits per day,
 * week and month, plus a single stake limit. Each of these seven limits appears in several forms:
 * a current value, a Requested value with its Is*Requested flag, a nullable LockedUntil date and
 * an Original value. Three Is*Enabled switches and the AccountEnabled and IsReminder fields
 * complete the contract.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class PlayerRGLimits
    {
        /// <summary>
        /// Typed as string, unlike the bool Is*Enabled switches further down.
        /// </summary>
        [DataMember]
        public string AccountEnabled { get; set; }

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

        [DataMember]
        public decimal StakeLimit { get; set; }

        /// <summary>
        /// Pending values for the same seven limits. A decimal defaults to 0, so these amounts
        /// alone cannot tell a requested zero from no request; the Is*Requested flags below make
        /// that distinction.
        /// </summary>
        [DataMember]
        public decimal RequestedDayDep { get; set; }

        [DataMember]
        public decimal RequestedWeekDep { get; set; }

        [DataMember]
        public decimal RequestedMonthDep { get; set; }

        [DataMember]
        public decimal RequestedDayBet { get; set; }

        [DataMember]
        public decimal RequestedWeekBet { get; set; }

        [DataMember]
        public decimal RequestedMonthBet { get; set; }

        [DataMember]
        public decimal RequestedStakeLimit { get; set; }

        [DataMember]
        public bool IsDayDepRequested { get; set; }

        [DataMember]
        public bool IsWeekDepRequested { get; set; }

        [DataMember]
        public bool IsMonthDepRequested { get; set; }

        [DataMember]
        public bool IsDayBetRequested { get; set; }

        [DataMember]
        public bool IsWeekBetRequested { get; set; }

        [DataMember]
        public bool IsMonthBetRequested { get; set; }

        [DataMember]
        public bool IsStakeLimitRequested { get; set; }

        /// <summary>
        /// Nullable, so any limit can carry no date at all. When a date is set, it belongs to that
        /// one limit, not to the whole deposit or bet family.
        /// </summary>
        [DataMember]
        public DateTime? DayDepLockedUntil { get; set; }

        [DataMember]
        public DateTime? WeekDepLockedUntil { get; set; }

        [DataMember]
        public DateTime? MonthDepLockedUntil { get; set; }

        [DataMember]
        public DateTime? DayBetLockedUntil { get; set; }

        [DataMember]
        public DateTime? WeekBetLockedUntil { get; set; }

        [DataMember]
        public DateTime? MonthBetLockedUntil { get; set; }

        [DataMember]
        public DateTime? StakeLimitLockedUntil { get; set; }

        /// <summary>
        /// One switch per family rather than per period: deposit, bet and stake limit.
        /// </summary>
        [DataMember]
        public bool IsDepEnabled { get; set; }

        [DataMember]
        public bool IsBetEnabled { get; set; }

        [DataMember]
        public bool IsStakeLimitEnabled { get; set; }


        /// <summary>
        /// A third copy of the seven limit values, held alongside the current and requested ones.
        /// </summary>
        [DataMember]
        public decimal OriginalDayDep { get; set; }

        [DataMember]
        public decimal OriginalWeekDep { get; set; }

        [DataMember]
        public decimal OriginalMonthDep { get; set; }

        [DataMember]
        public decimal OriginalDayBet { get; set; }

        [DataMember]
        public decimal OriginalWeekBet { get; set; }

        [DataMember]
        public decimal OriginalMonthBet { get; set; }

        [DataMember]
        public decimal OriginalStakeLimit { get; set; }

        [DataMember]
        public bool IsReminder { get; set; }
    }
}
