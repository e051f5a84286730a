/*
 * Figures for one combination size of a Robin bet: a bet count, an odds multiplier kept as double,
 * and minimum, maximum and max-payout unit stakes as decimal.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class RobinComboSizeInfo
    {
        [DataMember]
        public int ComboSize { get; set; }
        [DataMember]
        public int NumBets { get; set; }
        [DataMember]
        public double BetOddsMult { get; set; }
        [DataMember]
        public decimal MinUnitStake { get; set; }  
        [DataMember]
        public decimal MaxUnitStake { get; set; }
        [DataMember]
        public decimal MaxPayoutUnitStake { get; set; }

    }
}
