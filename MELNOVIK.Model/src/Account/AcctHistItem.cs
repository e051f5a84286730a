/*
 * One account-history row as a data contract: a transaction's id, date, type, amount, optional
 * ticket number and reason, with balance figures and an untyped associated object.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class AcctHistItem
    {
        [DataMember]
        public int TransId { get; set; }
        [DataMember]
        public DateTime TransDate { get; set; }
        /// <summary>
        /// Json.NET writes TransType as its enum member name rather than its number, and
        /// DataContractSerializer ignores this attribute.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public TransType TransType { get; set; }
        [DataMember]
        public decimal TransAmount { get; set; }
        /// <summary>
        /// Nullable, so a row without a ticket serializes a null here instead of 0.
        /// </summary>
        [DataMember]
        public int? TicketNumber { get; set; }
        [DataMember]
        public string ETSN { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public decimal Balance { get; set; }
        [DataMember]
        public object AssociatedObject { get; set; }
        [DataMember]
        public decimal NonRestrictedBalance { get; set; }
        [DataMember]
        public decimal RestrictedBalance { get; set; }
        [DataMember]
        public decimal WithdrawlAmount { get; set; }
        [DataMember]
        public string TransRemark { get; set; }
    }
}
