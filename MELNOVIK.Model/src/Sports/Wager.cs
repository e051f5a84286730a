/*
 * A ticketed wager: WagerBase plus ticket number, result and details. Json.NET finds the
 * DataContract on WagerBase, so it writes only DataMember properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model.Sports
{
    public class Wager  : WagerBase
    {
        public Wager() { }

        [DataMember]
        public int TicketNumber { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public WagerResult Result { get; set; }
        [DataMember]
        public List<WagerDetailBase> Details { get; set; }
    }
}
