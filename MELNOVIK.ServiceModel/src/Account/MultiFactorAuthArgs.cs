/*
 * Holds the one-time passcode sent as the argument of a multi-factor authentication check.
 */
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    public class MultiFactorAuthArgs
    {
        [DataMember]
        public string OTPCode { get; set; }
    }
}
