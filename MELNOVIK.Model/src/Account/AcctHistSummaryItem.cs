/*
 * Account activity summed over a period that begins at Start: a balance carried forward, one
 * decimal total for each activity category, and restricted, non-restricted and withdrawal figures,
 * all as data-contract members.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class AcctHistSummaryItem
    {
       
        [DataMember]
        public DateTime Start { get; set; }
        [DataMember]
        public decimal BalanceForward { get; set; }
        [DataMember]
        public decimal TicketsSold { get; set; }
        [DataMember]
        public decimal TicketsPaid { get; set; }
        [DataMember]
        public decimal Casino { get; set; }
        [DataMember]
        public decimal DepWD { get; set; }
        [DataMember]
        public decimal Tax { get; set; }
        [DataMember]
        public decimal Adjustments { get; set; }
        /// <summary>
        /// These three mirror the properties of the same name on AcctHistItem.
        /// </summary>
        [DataMember]
        public decimal NonRestrictedBalance { get; set; }
        [DataMember]
        public decimal RestrictedBalance { get; set; }
        [DataMember]
        public decimal WithdrawlAmount { get; set; }
    }
}
