/*
 * Holds one priced line of a contest game, keyed by GameNumber and play, with points and odds as
 * doubles and a flag for whether the game was purchased.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class ContestGameLine
    {
        [DataMember]
        public Int32 GameNumber { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public MELNOVIK.Model.Sports.GamePlay Play { get; set; }
        [DataMember]
        public Double Points { get; set; }
        [DataMember]
        public Double Odds { get; set; }
        [DataMember]
        public Boolean IsGamePurchased { get; set; }
    }
}
