/*
 * The bonus category of AcctHistSummaryItem2: the bonus amount next to its restricted-balance and
 * non-restricted-balance figures, as data-contract members.
 */
using System.Runtime.Serialization;
namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class BonusRestNonRest
    {
        public BonusRestNonRest() { }

        [DataMember]
        public decimal Bonus { get; set; }
        [DataMember]
        public decimal BonusRestBalance { get; set; }
        [DataMember]
        public decimal BonusNonRestBalance { get; set; }
    }
}
