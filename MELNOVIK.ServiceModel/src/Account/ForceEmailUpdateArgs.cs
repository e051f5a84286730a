using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    public class ForceEmailUpdateArgs // ver > 4.2.16
    {
        /// <summary>
        /// This is true when sharing new email address
        /// </summary>
        [DataMember] public bool IsNewEmail { get; set; }

        /// <summary>
        /// Newly entered email address
        /// </summary>
        [DataMember] public string EmailAddress { get; set; }

        /// <summary>
        /// New password sent together with the e-mail update.
        /// </summary>
        [DataMember] public string NewPassword { get; set; }

        /// <summary>
        /// Account number is required to update player email with new address
        /// </summary>
        [DataMember] public string AcctNum { get; set; }
    }
}
