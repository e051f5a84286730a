/*
 * Carries the transaction id for a Sightline post-enrollment funding request.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class SightlinePostEnrollmentFundingArgs
    {
        [DataMember]
        public long TptcId { get; set; }
    }
}
