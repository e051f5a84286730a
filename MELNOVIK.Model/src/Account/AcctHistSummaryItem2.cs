/*
 * Account activity for a period that begins at Start, where each category after BalanceForward is
 * its own object, such as CasinoRestNonRest, that pairs the category amount with restricted and
 * non-restricted balances. Unlike AcctHistSummaryItem, it adds Bonus and drops the top-level
 * balance and withdrawal fields.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class AcctHistSummaryItem2
    {
        public AcctHistSummaryItem2() { }

        [DataMember]
        public DateTime Start { get; set; }
        [DataMember]
        public decimal BalanceForward { get; set; }
        [DataMember]
        public TicketSoldRestNonRest TicketsSold { get; set; }
        [DataMember]
        public TicketPaidRestNonRest TicketsPaid { get; set; }
        [DataMember]
        public CasinoRestNonRest Casino { get; set; }
        [DataMember]
        public DepWDRestNonRest DepWD { get; set; }
        [DataMember]
        public TaxRestNonRest Tax { get; set; }
        [DataMember]
        public AdjustmentsRestNonRest Adjustments { get; set; }
        [DataMember]
        public BonusRestNonRest Bonus { get; set; } 
    }
}
