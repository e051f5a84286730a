/*
 * Links a card definition id to a game type id, with a decimal MaxRisk for that pairing.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class CardDefGameType
    {
        [DataMember]
        public int CardDefinitionId { get; set; }
        [DataMember]
        public int GameTypeId { get; set; }
        [DataMember]
        public decimal MaxRisk { get; set; }
    }
}
