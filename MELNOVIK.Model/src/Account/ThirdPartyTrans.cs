/*
 * Links a transaction to an outside party through its own id, the party's id, name and sub-name,
 * and a reference string.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.Model.Account
{
    [DataContract]
    public class ThirdPartyTrans
    {
        [DataMember]
        public int Id{ get; set; }
        [DataMember]
        public int ThirdPartyId{ get; set; }
        [DataMember]
        public string Reference{ get; set; }
        [DataMember]
        public string ThirdPartyName{ get; set; }
        [DataMember]
        public string ThirdPartySubName{ get; set; }
    }
}
