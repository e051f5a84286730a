/*
 * Carries one player's pending RG limit changes: the Requested amounts and Is*Requested flags from
 * PlayerRGLimits, without the current, original or lock fields, keyed by a player id.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
 [DataContract]
    public class PlayerRequestedRGLimits
    {
     
            /// <summary>
            /// Identifies which player the requested values belong to, since nothing else in this
            /// contract does.
            /// </summary>
            [DataMember]
            public int IdPlayer { get; set; }

            /// <summary>
            /// An unset decimal reads as 0, so each amount only counts as requested when the
            /// Is*Requested flag for the same period is true.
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
        

    }
}
