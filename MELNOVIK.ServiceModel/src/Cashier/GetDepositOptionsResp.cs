/*
 * One boolean flag per deposit method the client may offer; a flag that is never set or is missing
 * from the payload stays false, so a method added here is off until the server turns it on.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class GetDepositOptionsResp
    {
        [DataMember]
        public bool IsSightlineEnabled { get; set; }

        [DataMember]
        public bool IsPayNearMeEnabled { get; set; }

        [DataMember]
        public bool IsECheckEnabled { get; set; }

        [DataMember]
        public bool IsPXPVisaCardEnabled { get; set; }

        [DataMember]
        public bool IsPXPMasterCardEnabled { get; set; }

        [DataMember]
        public bool IsPXPVIPPreferredEnabled { get; set; }

        [DataMember]
        public bool IsPXPPaypalEnabled { get; set; }

    }
}
