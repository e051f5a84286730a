using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    /// <summary>
    /// Player will enter thier Email or DOB to resend verification code or send reset link
    /// </summary>
    [DataContract]
    public class CheckTypeDetails
    {
        /// <summary>
        /// CurrentcheckOrder is a string, not a number.
        /// </summary>
        [DataMember] public string PlayerSessionID { get; set; }
        [DataMember] public string CheckType { get; set; }
        [DataMember] public string CurrentcheckOrder { get; set; }
    }
}
