/*
 * GetCardAnonArgs selects a card by CardId plus a currency code string, and GetCardResp returns
 * the Card together with its CardDefinition.
 */
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;

    [DataContract]
    public class GetCardAnonArgs
    {
        [DataMember]
        public int CardId { get; set; }

        [DataMember]
        public string CurrCode { get; set; }
    }

    [DataContract]
    public class GetCardResp
    {
        [DataMember]
        public Card Card { get; set; }
        
        [DataMember]
        public CardDefinition CardDefinition { get; set; }
    }
}
