/*
 * Request body holding the current and the replacement password for a password change.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class ChangePasswordArgs
    {
        [DataMember] public string OldPassword { get; set; }
        [DataMember] public string NewPassword { get; set; }
    }
}
