/*
 * Models a wager for one entry in one leg of a contest, with a list of detail rows. Details is
 * typed as the abstract ContestWagerDetailBase. The KnownType attribute lets
 * DataContractSerializer write and read ContestWagerDetailSports items in that list; each carries
 * the sport, game, play, points, odds, text, errors and grading outcome.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.Model.Contests
{
    [DataContract]
    public class ContestWager
    {
        [DataMember]
        public Int32 Id { get; set; }
        [DataMember]
        public Int32 ContestId { get; set; }
        [DataMember]
        public byte Leg { get; set; }
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContestType ContestType { get; set; }
        [DataMember]
        public Int32 EntryId { get; set; }
        /// <summary>
        /// Each detail's WagerId is a separate field, and nothing here keeps it equal to the
        /// parent's Id.
        /// </summary>
        [DataMember]
        public List<ContestWagerDetailBase> Details { get; set; }
    }

    [DataContract]
    [KnownType(typeof(ContestWagerDetailSports))]
    public abstract class ContestWagerDetailBase
    {
        [DataMember]
        public Int32 Id { get; set; }
        [DataMember]
        public Int32 WagerId { get; set; }
    }

    [DataContract]
    public class ContestWagerDetailSports : ContestWagerDetailBase
    {
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public MELNOVIK.Model.Sports.Sport Sport { get; set; }
        [DataMember]
        public Int32 GameNumber { get; set; }
	    [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public MELNOVIK.Model.Sports.GamePlay Play { get; set; }
        /// <summary>
        /// Points is a float here but a double in ContestGameLine, so copying one into the other
        /// narrows the value.
        /// </summary>
        [DataMember]
        public float Points { get; set; }
        [DataMember]
        public Int32? Odds { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public String DescriptionEx { get; set; }
        [DataMember]
        public List<ApiFault2> Errors { get; set; }
        [DataMember]
        public Boolean Graded { get; set; }
        /// <summary>
        /// Result has no StringEnumConverter, so Json.NET writes it as a number, unlike the other
        /// enums in this class.
        /// </summary>
        [DataMember]
        public WagerResult Result { get; set; }
        [DataMember]
        public Int32? VScore { get; set; }
        [DataMember]
        public Int32? HScore { get; set; }
    }
}
