/*
 * Withdrawal counterpart of GetSightlineDepositInfoResp: the same Sightline info plus minimum and
 * maximum withdrawal amounts, with no nullable limit.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class GetSightlineWithdrawalInfoResp
    {
        [DataMember]
        public GetSightlineInfoResp SightlineInfo { get; set; }

        [DataMember]
        public decimal MinWithdrawal { get; set; }

        [DataMember]
        public decimal MaxWithdrawal { get; set; }
    }
}
