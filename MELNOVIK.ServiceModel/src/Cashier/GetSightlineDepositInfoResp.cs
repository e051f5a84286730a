/*
 * Combines the Sightline account info with deposit limits; MinDeposit and MaxDeposit are plain
 * decimals, while MaxDepositRg is nullable and may be absent.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class GetSightlineDepositInfoResp
    {
        [DataMember]
        public GetSightlineInfoResp SightlineInfo { get; set; }

        [DataMember]
        public decimal MinDeposit { get; set; }

        [DataMember]
        public decimal MaxDeposit { get; set; }

        [DataMember]
        public decimal? MaxDepositRg { get; set; }
    }

}
