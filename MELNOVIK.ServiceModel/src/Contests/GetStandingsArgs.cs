/*
 * Request naming the contest pool whose standings are wanted.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Contests
{
    [DataContract]
    public class GetStandingsArgs
    {
        [DataMember] public int ContestPoolId { get; set; }
    }
}
