/*
 * The casino category of AcctHistSummaryItem2: the casino amount next to its restricted-balance
 * and non-restricted-balance figures, as data-contract members.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class CasinoRestNonRest
    {
        public CasinoRestNonRest() { }

        [DataMember]
        public decimal Casino { get; set; }
        [DataMember]
        public decimal CasinoRestBalance { get; set; }
        [DataMember]
        public decimal CasinoNonRestBalance { get; set; }
    }
}
