using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class CardSelection
    {
        [DataMember]
        public int GameNumber { get; set; }
        [DataMember]
        public string Heading { get; set; }
        [DataMember]
        public string GameDescription { get; set; }
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// A float, as in CardLine.Points.
        /// </summary>
        [DataMember]
        public float Points { get; set; }
        /// <summary>
        /// Selections that share this value come from the same line on a card.
        /// </summary>
        [DataMember]
        public string ExclusiveOf { get; set; }   //e.g. OU, or HCAP, which indicates which "line" on a card an excluded line is a part of
        [DataMember]
        public decimal MaxBet { get; set; }
        /// <summary>
        /// Set when this selection's MaxBet is the limit for the bet.
        /// </summary>
        [DataMember]
        public bool IsLimitingSelection { get; set; }
        [DataMember]
        public List<ApiFault2> Errors { get; set; }
    }
}
