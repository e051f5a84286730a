/*
 * Pairs a date of birth with SsnLast4 as the two values of a two-factor check.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class TwoFactorAuthArgs
    {
        [DataMember]
        public DateTime Dob { get; set; }

        [DataMember]
        public string SsnLast4 { get; set; }
    }
}
