/*
 * Holds a ticket-sold amount with its restricted and non-restricted balance figures, exposed as
 * data-contract members.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class TicketSoldRestNonRest
    {
        [DataMember]
        public decimal TicketSold{ get; set; }
        [DataMember]
        public decimal TicketSoldRestBalance{ get; set; }
        [DataMember]
        public decimal TicketSoldNonRestBalance{ get; set; }
    }
}
