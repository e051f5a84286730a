/*
 * Request carrying the Start and End DateTime values for a date-range account history summary.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    public class GetAcctHistoryDateRangeSummaryArgs2
    {
        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public DateTime End { get; set; }
    }
}
