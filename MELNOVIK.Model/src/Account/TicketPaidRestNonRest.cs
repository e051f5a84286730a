/*
 * Holds a ticket-paid amount with its restricted and non-restricted balance figures, exposed as
 * data-contract members.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class TicketPaidRestNonRest
    {
        [DataMember]
        public decimal TicketPaid{ get; set; }
        [DataMember]
        public decimal TicketPaidRestBalance{ get; set; }
        [DataMember]
        public decimal TicketPaidNonRestBalance{ get; set; }
    }
}
