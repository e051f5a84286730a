/*
 * Three flags, one per limit family (deposit, bet and stake limit), marking which of these
 * families are cancelled.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class SelectedRGLimits
    {
        [DataMember]
        public bool IsDepCancel { get; set; }

        [DataMember]
        public bool IsBetCancel { get; set; }

        [DataMember]
        public bool IsStakeLimitCancel { get; set; }
    }
}
