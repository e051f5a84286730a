/*
 * Carries one game's prices in two forms: display strings for odds, spread, total and spec values,
 * and matching Raw numeric fields. Each V field has an H counterpart, and Over pairs with Under.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class GameLine
    {
        [DataMember]
        public string VOdds { get; set; }
        [DataMember]
        public string HOdds { get; set; }
        [DataMember]
        public string VSpreadPoints { get; set; }
        [DataMember]
        public string VSpreadOdds { get; set; }
        [DataMember]
        public string HSpreadPoints { get; set; }
        [DataMember]
        public string HSpreadOdds { get; set; }
        [DataMember]
        public string OverPoints { get; set; }
        [DataMember]
        public string OverOdds { get; set; }
        [DataMember]
        public string UnderPoints { get; set; }
        [DataMember]
        public string UnderOdds { get; set; }
        [DataMember]
        public string VSpec { get; set; }
        [DataMember]
        public string HSpec { get; set; }

        /// <summary>
        /// The Raw fields are set independently of the strings above, and nothing here formats one
        /// from the other, so both must be filled for them to agree. Point values are float and
        /// odds values are int.
        /// </summary>
        [DataMember]
        public int RawVOdds { get; set; }
        [DataMember]
        public int RawHOdds { get; set; }
        [DataMember]
        public float RawTotalOver { get; set; }
        [DataMember]
        public int RawOverOdds { get; set; }
        [DataMember]
        public float RawTotalUnder { get; set; }
        [DataMember]
        public int RawUnderOdds { get; set; }
        [DataMember]
        public float RawVSpread { get; set; }
        [DataMember]
        public int RawVSpreadOdds { get; set; }
        [DataMember]
        public float RawHSpread { get; set; }
        [DataMember]
        public int RawHSpreadOdds { get; set; }
        /// <summary>
        /// The spec values have only raw odds, with no raw points field.
        /// </summary>
        [DataMember]
        public int RawVSpecOdds { get; set; }
        [DataMember]
        public int RawHSpecOdds { get; set; }
    }
}
