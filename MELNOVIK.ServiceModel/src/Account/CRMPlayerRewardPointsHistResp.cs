/*
 * Wraps a sequence of CRMPlayerRewardPointsHistory records as a single serializable response.
 */
using MELNOVIK.Model.Account;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class CRMPlayerRewardPointsHistResp
    {
        [DataMember] public IEnumerable<CRMPlayerRewardPointsHistory> RewardPointsHistory { get; set; }
    }
}
