/*
 * Response wrapping the account history as a sequence of model-layer AcctHistItem records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MELNOVIK.Model.Account;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class GetAcctHistResp
    {
        [DataMember] public IEnumerable<AcctHistItem> AcctHist { get; set; }
    }
}
