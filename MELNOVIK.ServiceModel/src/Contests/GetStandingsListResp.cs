/*
 * Contests and contest pools returned as two separate arrays for a standings list.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class GetStandingsListResp
    {
        [DataMember] public Model.Contests.Contest[] Contests { get; set; }
        [DataMember] public Model.Contests.ContestPool[] Pools { get; set; }
    }
}
