/*
 * Standings of one contest pool: the pool itself and its result places as an IList.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class GetStandingsResp
    {
        [DataMember] public Model.Contests.ContestPool Pool { get; set; }
        [DataMember] public IList<Model.Contests.PoolResultsPlace> Places { get; set; }
    }
}
