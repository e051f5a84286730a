/*
 * One leg of a wager with its own Id, a Period written by name, a prop type id, and nullable
 * game-level points, odds, line text and card game number. Selection.IsTeasable reads Period and
 * PropTypeId.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class WagerDetail : WagerDetailBase
    {
        public WagerDetail() { }

        [DataMember]
        public int Id { get; set; }                             
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public Period Period { get; set; }                                                            
        [DataMember]
        public int PropTypeId { get; set; }                      
        /// <summary>
        /// GamePoints and GameOdds are nullable and separate from the Points and Odds on the base
        /// class.
        /// </summary>
        [DataMember]
        public float? GamePoints { get; set; }                
        [DataMember]
        public int? GameOdds { get; set; }                         
        [DataMember]
        public string GameLine { get; set; }                         
        [DataMember]
        public int? CardGameNum { get; set; }                         
    }
}
