/*
 * One league with its group id and sort order.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class League
    {
        [DataMember]
        public int LeagueId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int LeagueGroupId { get; set; }
        [DataMember]
        public int LeagueOrder { get; set; }
        /// <summary>
        /// The property keeps its lowercase name, and that name is also its serialized member name.
        /// </summary>
        [DataMember]
        public bool leagueLogoflag { get; set; }
    }
}
