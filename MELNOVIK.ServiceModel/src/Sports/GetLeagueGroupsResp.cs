/*
 * Returns a sequence of LeagueGroup entries and nothing else.
 */
using System.Collections.Generic;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ServiceModel.Sports
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class GetLeagueGroupsResp
    {
        [DataMember]
        public IEnumerable<LeagueGroup> LeagueGroups { get; set; }
    }
}
