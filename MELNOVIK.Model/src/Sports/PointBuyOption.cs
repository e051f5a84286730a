/*
 * One point-purchase choice: the points, odds both as an int and as a double multiplier, a display
 * line, and its maximum risk.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class PointBuyOption
    {
        [DataMember]
        public float Points { get; set; }
        [DataMember]
        public int Odds { get; set; }
        [DataMember]
        public double OddsMult { get; set; }
        [DataMember]
        public string Line { get; set; }
        [DataMember]
        public decimal MaxRiskAmount { get; set; }
    }
}
