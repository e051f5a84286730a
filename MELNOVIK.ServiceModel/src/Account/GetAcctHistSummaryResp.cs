/*
 * Response wrapping a sequence of AcctHistSummaryItem records; GetAcctHistSummaryResp2 has the
 * same shape with AcctHistSummaryItem2.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MELNOVIK.Model.Account;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class GetAcctHistSummaryResp
    {
        [DataMember]
        public IEnumerable<AcctHistSummaryItem> Summary { get; set; }
    }
}
