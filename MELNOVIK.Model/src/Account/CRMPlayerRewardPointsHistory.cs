/*
 * One reward-points history entry for a player: a decimal points amount, so fractions survive,
 * with market name, wager type, mode, remarks and the time the entry was created.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class CRMPlayerRewardPointsHistory
    {
        [DataMember]
        public decimal RewardPoints { get; set; }
        [DataMember]
        public string MarketName { get; set; }
        [DataMember]
        public string WagerType { get; set; }
        [DataMember]
        public string Mode { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public DateTime CreatedDate { get; set; }
    }
}
