/*
 * Play slip for one leg of an entry: the entry, that leg and the list of games in it, matching the
 * entry and leg that GetPlaySlipArgs names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class GetSportsPlaySlipResp
    {
        [DataMember] public Model.Contests.ContestEntry Entry { get; set; }
        [DataMember] public Model.Contests.ContestLeg Leg { get; set; }
        [DataMember] public List<Model.Contests.ContestGame> Games { get; set; }
    }

}
