using System.Collections.Generic;
using System.Runtime.Serialization;
using MELNOVIK.Model.Cashier;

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

        /// <summary>
        /// Outcome of the withdrawal at the payment provider; null when the provider reported none.
        /// </summary>
        [DataMember]
        public TptcTransStatus? WithdrawStatus { get; set; }

        /// <summary>
        /// Provider text to show the player about the outcome; may be empty.
        /// </summary>
        [DataMember]
        public string FriendlyMessage { get; set; }
    }
}
