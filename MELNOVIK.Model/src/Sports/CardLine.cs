/*
 * One selectable line on a card, plus static helpers that turn a float points value into display
 * text using the current culture's decimal separator.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class CardLine
    {
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public GamePlay Play { get; set; }
        [DataMember]
        public int GameNumber { get; set; }
        [DataMember]
        public float Points { get; set; }
        [DataMember]
        public bool Enabled { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public bool IsHome { get; set; }
        [DataMember]
        public decimal MaxBet { get; set; }
        [DataMember]
        public decimal AggLimitBetAmount { get; set; }
        /// <summary>
        /// The three format sections are chosen by sign: 3.5 gives +3.5, -3.5 gives −3.5 with the
        /// section's own minus character, 0 gives PK, and 2.96 rounds to +3.0.
        /// </summary>
        public static string PointsToSpread(float points)
        {
            //adds a minus
            return points.ToString("+0.0;−0.0;PK");
        }

        public static string PointsToTotal(float points)
        {
            return points.ToString("0.0");
        }

        /// <summary>
        /// Uses the same format as PointsToTotal: 8 gives 8.0.
        /// </summary>
        public static string PointsToCredits(float points)
        {
            return points.ToString("0.0");
        }
    }
}
