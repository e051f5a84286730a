/*
 * Single decimal amount for a Sightline withdrawal request.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class SightlineWithdrawalArgs
    {
        [DataMember]
        public decimal WithdrawalAmount { get; set; }
    }

}
