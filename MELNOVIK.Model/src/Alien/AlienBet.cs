/*
 * Describes a bet record and its ordered detail lines as data contracts, so the same shape can go
 * through DataContractSerializer or Json.NET. Json.NET honors the DataContract opt-in and writes
 * only the members marked DataMember.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Alien
{
    [DataContract]
    public class AlienBet
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int AlienSystemId { get; set; }
        [DataMember]
        public string Heading { get; set; }
        [DataMember]
        public string Desc { get; set; }
        [DataMember]
        public decimal UnitStake { get; set; }
        [DataMember]
        public decimal TotalStake { get; set; }
        [DataMember]
        public decimal ToWin { get; set; }
        /// <summary>
        /// Json.NET writes Stat as its enum member name rather than its number;
        /// DataContractSerializer ignores this attribute.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public AlienBetStat Stat { get; set; }
        [DataMember]
        public decimal Pay { get; set; }
        [DataMember]
        public string ShortName { get; set; }
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public List<AlienBetDetail> Details { get; set; }
    }

    [DataContract]
    public class AlienBetDetail
    {
        [DataMember]
        public byte Sequence { get; set; }
        [DataMember]
        public string DetHeading { get; set; }
        [DataMember]
        public string DetDesc { get; set; }
    }
}
