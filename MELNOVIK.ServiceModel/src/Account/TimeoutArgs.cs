/*
 * Arguments for a time-out: the ids of the chosen period and reason, plus a date.
 */
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class TimeOutArgs
    {
        [DataMember]
        public int TimeOutPeriodId { get; set; }

        /// <summary>
        /// Not nullable, so an unset value arrives as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime TimeOutPeriodDate { get; set; }

        [DataMember]
        public int TimeOutReasonId { get; set; }
    }
}
