/*
 * Defines the rules of a card type: risk and payout bounds, selection and distinct-game counts,
 * tie handling and how odds are presented. It also holds child lists of game types, odds rows and
 * credits, and each child repeats CardDefinitionId.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class CardDefinition
    {
        [DataMember]
        public int CardDefinitionId { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public CardClass CardClass { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public decimal MaxPayout { get; set; }
        [DataMember]
        public decimal MinRisk { get; set; }
        /// <summary>
        /// MinSelections and MaxSelections are bytes, so each lies in 0 to 255; nothing here checks
        /// that Min is at most Max.
        /// </summary>
        [DataMember]
        public byte MinSelections { get; set; }
        [DataMember]
        public byte MaxSelections { get; set; }
        [DataMember]
        public byte MinDistinctGames { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public TieBehavior TieBehavior { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public PayTablePresentation OddsPresentation { get; set; }
        [DataMember]
        public string RulesText { get; set; }
        [DataMember]
        public List<CardDefGameType> GameTypes { get; set; }
        [DataMember]
        public List<CardDefOdds> Odds { get; set; }
        [DataMember]
        public List<CardDefCredit> Credits { get; set; }
    }
}
