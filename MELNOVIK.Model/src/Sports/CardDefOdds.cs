/*
 * One odds row for a card definition: counts of selections, wins and losses as bytes (0 to 255), a
 * double odds value and an Enabled switch.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class CardDefOdds
    {
        [DataMember]
        public int CardDefinitionId { get; set; }
        [DataMember]
        public byte NumSelections { get; set; }
        [DataMember]
        public byte NumWins { get; set; }
        [DataMember]
        public byte NumLosses { get; set; }
        [DataMember]
        public double Odds { get; set; }
        [DataMember]
        public bool Enabled { get; set; }
    }
}
