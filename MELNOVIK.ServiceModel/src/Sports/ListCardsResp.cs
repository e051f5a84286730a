/*
 * Returns a list of Card objects, the same type that GetCardResp carries singly.
 */
using System.Collections.Generic;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class ListCardsResp
    {
        [DataMember]
        public List<Card> Cards { get; set; }
    }
}
