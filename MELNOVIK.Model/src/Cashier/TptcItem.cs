/*
 * Holds one Tptc transaction row. Status, type and dates are nullable, so unknown values stay
 * null, while ReversesTptcId and ParentTptcId default to 0 when unset.
 */
using System;

namespace MELNOVIK.Model.Cashier
{
    public class TptcItem
    {
        public long TptcId { get; set; }
        public TptcTransStatus? TransStatus { get; set; }
        public string ForeignTransId { get; set; }
        public string ForeignReferenceId { get; set; }
        public TptcTransType? TransType { get; set; }
        public DateTime? PendingDate { get; set; }
        public DateTime? CompletedDate { get; set; }
        public decimal Amount { get; set; }
        public long ReversesTptcId { get; set; }
        public int ThirdPartyTransId { get; set; }
        public long ParentTptcId { get; set; }
    }
}
