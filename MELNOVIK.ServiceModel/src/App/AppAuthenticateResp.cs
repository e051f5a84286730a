/*
 * Sent back after app authentication with the password rule, two history settings (a week count
 * and a DayOfWeek) and a map of string configuration settings keyed by name.
 */
using MELNOVIK.ServiceModel.Account;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.App
{
    [DataContract]
    public class AppAuthenticateResp
    {
        [DataMember]
        public PlayerPasswordRule PwdRule { get; set; }
        [DataMember]
        public int HistoryNumWeeks { get; set; }
        [DataMember]
        public DayOfWeek HistoryFirstDow { get; set; }
        [DataMember]
        public Dictionary<string, string> ConfigSettings { get; set; }
    }
}
