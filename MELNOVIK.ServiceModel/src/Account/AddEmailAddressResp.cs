/*
 * Returns the added email address together with its PlayerEmailAddressStatus as a data contract.
 */
using System.Runtime.Serialization;
using MELNOVIK.Model.Account;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class AddEmailAddressResp
    {
        [DataMember] public string EmailAddress { get; set; }
        [DataMember] public PlayerEmailAddressStatus Status { get; set; }
    }
}
