/*
 * Holds a tax amount with its restricted and non-restricted balance figures as data-contract
 * members.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class TaxRestNonRest
    {
        [DataMember] 
        public decimal Tax{ get; set; }
        [DataMember] 
        public decimal TaxRestBalance{ get; set; }
        [DataMember] 
        public decimal TaxNonRestBalance{ get; set; }
    }
}
