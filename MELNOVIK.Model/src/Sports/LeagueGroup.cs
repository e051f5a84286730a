/*
 * A named, ordered group of leagues. Leagues is an IEnumerable, so a deferred sequence is
 * enumerated only when it is serialized or read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Sports
{
    [DataContract]
    public class LeagueGroup
    {
        [DataMember]
        public int LeagueGroupId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int GroupOrder { get; set; }
        [DataMember]
        public IEnumerable<League> Leagues { get; set; }
    }
}
