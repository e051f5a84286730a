/*
 * CreateCardBetArgs names a card and picks games by GameNumber, each with its expected points.
 * CreateCardBetResp returns the allowed risk range, the maximum win, the odds as a double and the
 * resulting CardSelection entries. SellCardBetArgs reuses CardSelectionArgs when placing the bet.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    [DataContract]
    public class CreateCardBetArgs
    {
        [DataMember]
        public int CardId { get; set; }

        [DataMember]
        public IEnumerable<CardSelectionArgs> Selections { get; set; }
    }

    [DataContract]
    public class CardSelectionArgs
    {
        [DataMember]
        public int GameNumber { get; set; }

        [DataMember]
        public float ExpectedPoints { get; set; }
    }

    [DataContract]
    public class CreateCardBetResp
    {
        [DataMember]
        public decimal MinimumRiskAmount { get; set; }

        [DataMember]
        public decimal MaximumRiskAmount { get; set; }

        [DataMember]
        public decimal MaximumWinAmount { get; set; }

        [DataMember] 
        public double Odds { get; set; }

        [DataMember]
        public IEnumerable<CardSelection> Selections { get; set; }
    }
}
