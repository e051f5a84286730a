/*
 * Sightline deposit request: the deposit amount plus the last four SSN digits as a string.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class SightlineDepositArgs
    {
        [DataMember]
        public string SsnLast4 { get; set; }

        [DataMember]
        public decimal DepositAmount { get; set; }
    }

}
