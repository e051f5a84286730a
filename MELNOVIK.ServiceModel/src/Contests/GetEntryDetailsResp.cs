/*
 * Details for one contest entry: its contest, the current leg, a list of previous legs and a list
 * of wagers, all as model-layer types.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class GetEntryDetailsResp
    {
        [DataMember] public Model.Contests.Contest Contest { get; set; }
        [DataMember] public Model.Contests.ContestLeg CurrentLeg { get; set; }
        [DataMember] public List<Model.Contests.ContestLeg> PreviousLegs { get; set; }
        [DataMember] public List<Model.Contests.ContestWager> Wagers { get; set; }
    }

}
