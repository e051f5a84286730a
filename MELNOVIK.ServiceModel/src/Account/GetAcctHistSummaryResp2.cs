/*
 * Same shape as GetAcctHistSummaryResp, except that the Summary sequence holds
 * AcctHistSummaryItem2 records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MELNOVIK.Model.Account;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class GetAcctHistSummaryResp2
    {
        [DataMember]
        public IEnumerable<AcctHistSummaryItem2> Summary { get; set; }
    }
}
