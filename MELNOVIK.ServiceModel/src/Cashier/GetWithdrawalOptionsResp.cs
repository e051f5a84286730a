/*
 * One boolean switch per withdrawal method, parallel to GetDepositOptionsResp; it adds
 * IsCheckEnabled and has no PayNearMe or PXP card flags.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class GetWithdrawalOptionsResp
    {
        [DataMember]
        public bool IsSightlineEnabled { get; set; }

        [DataMember]
        public bool IsECheckEnabled { get; set; }

        [DataMember]
        public bool IsCheckEnabled { get; set; }

        [DataMember]
        public bool IsPXPVIPPreferredEnabled { get; set; }

        [DataMember]
        public bool IsPXPPaypalEnabled { get; set; }
    }
}
