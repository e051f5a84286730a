/*
 * One AcctHistSummaryItem2 category: the adjustments amount with separate restricted-balance and
 * non-restricted-balance figures, serialized as data-contract members.
 */
using System.Runtime.Serialization;
namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class AdjustmentsRestNonRest
    {
        public AdjustmentsRestNonRest() { }

        [DataMember]
        public decimal Adjustments { get; set; }
        [DataMember]
        public decimal AdjustmentsRestBalance { get; set; }
        [DataMember]
        public decimal AdjustmentsNonRestBalance { get; set; }
    }
}
