/*
 * Bundles the Sightline deposit-info and withdrawal-info responses; each of them nests its own
 * GetSightlineInfoResp.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class SightlinePostEnrollmentFundingResp
    {
        [DataMember]
        public GetSightlineDepositInfoResp DepositInfo { get; set; }

        [DataMember]
        public GetSightlineWithdrawalInfoResp WithdrawalInfo { get; set; }
    }
}
