/*
 * Describes a card offered for play: its definition name, class, the games it lists with their
 * lines, and its mandatory selections.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class Card
    {
        [DataMember]
        public int CardId { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string CardDefName { get; set; }  //cardclickname
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public CardClass CardClass { get; set; }
        [DataMember]
        public List<CardGame> Games { get; set; }
        /// <summary>
        /// Each element is its own int array; nothing here fixes how long each one is.
        /// </summary>
        [DataMember]
        public List<int[]> MandatorySelections { get; set; }
    }
}
