/*
 * Deposit result: the amount, the account balance afterwards and an untyped, string-keyed map of
 * data from the payment processor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class DepositResp
    {
        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public Account.GetBalanceResp NewAccountBalance { get; set; }

        [DataMember]
        public Dictionary<string, object> ProcessorData { get; set; }
    }
}
