/*
 * Links a card definition id to a credit amount, held as float, and a double odds value.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class CardDefCredit
    {
        [DataMember]
        public int CardDefinitionId { get; set; }
        [DataMember]
        public float Credits { get; set; }
        [DataMember]
        public double Odds { get; set; }
    }
}
