/*
 * The DepWD category of AcctHistSummaryItem2: the DepWD amount next to its restricted-balance and
 * non-restricted-balance figures, as data-contract members.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class DepWDRestNonRest
    {
        public DepWDRestNonRest() { }

        [DataMember]
        public decimal DepWD { get; set; }
        [DataMember]
        public decimal DepWDRestBalance { get; set; }
        [DataMember]
        public decimal DepWDNonRestBalance { get; set; }
    }
}
