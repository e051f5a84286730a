/*
 * Summary of one sold ticket as data-contract members: number, type and subtype, sale time and
 * value, and restricted and non-restricted balances.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Annotations;
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class Ticket
    {
        [DataMember]
        public int TicketNumber{ get; set; }
    	/// <summary>
    	/// StringEnumConverter makes Json.NET write the type and subtype by member name, so
    	/// renaming an enum member changes the JSON output.
    	/// </summary>
    	[DataMember]
    	[JsonConverter(typeof(StringEnumConverter))]
        public TicketType TicketType{ get; set; }
    	[DataMember]
    	[JsonConverter(typeof(StringEnumConverter))]
        public TicketSubType TicketSubType{ get; set; }
        [DataMember]
        public string ETSN{ get; set; }
        [DataMember]
        public DateTime SoldDateTime{ get; set; }
        [DataMember]
        public decimal SoldValue{ get; set; }
        /// <summary>
        /// Declared as object, so what this property serializes to depends on the runtime value
        /// stored in it.
        /// </summary>
        [DataMember, SwaggerOptional]
        public object AssociatedObject{ get; set; }
        [DataMember]
        public Decimal NonRestrictedBalance{ get; set; }
        [DataMember]
        public Decimal RestrictedBalance{ get; set; }
    }
}
