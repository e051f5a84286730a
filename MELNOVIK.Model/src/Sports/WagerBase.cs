/*
 * Abstract base shared by Wager, WagerSold and WagerUnsold: wager type, card name, descriptions,
 * currency, bet, risk and win amounts, and bet, combo and pick counts.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public abstract class WagerBase
    {
        /// <summary>
        /// Protected, so only subclasses can construct it.
        /// </summary>
        protected WagerBase() { }

        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public WagerType WagerType { get; set; }
        [DataMember]
        public string CardDefName {get; set;}
        [DataMember]
        public string Desc { get; set; }
        [DataMember]
        public string CompleteDesc { get; set; }
        [DataMember]
        public string CurrCode { get; set; }
        [DataMember]
        public decimal BetAmount { get; set; }
        [DataMember]
        public decimal RiskAmount { get; set; }
        [DataMember]
        public decimal WinAmount { get; set; }
        /// <summary>
        /// This class never derives the flag from WinAmount; whoever fills the object sets it.
        /// </summary>
        [DataMember]
        public bool WinAmountLimited { get; set; }
        /// <summary>
        /// NumberOfBets and NumberQPicks are short, while Combos is an int.
        /// </summary>
        [DataMember]
        public short NumberOfBets { get; set; }     
        [DataMember]
        public int Combos { get; set; }  
        [DataMember]
        public short NumberQPicks { get; set; } 
    }
}
