using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    /// <summary>
    /// Withdrawal amount and resulting balance; ProcessorData holds provider-specific values keyed
    /// by name.
    /// </summary>
    [DataContract]
    public class PayPalWithdrawalInitResp
    {
        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public Account.GetBalanceResp NewAccountBalance { get; set; }

        [DataMember]
        public Dictionary<string, object> ProcessorData { get; set; }
    }
}
