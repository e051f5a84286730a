/*
 * Lists the time-out periods and reasons a caller can pick from, each as an id and name pair. The
 * chosen ids go back as TimeOutPeriodId and TimeOutReasonId in TimeOutArgs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    [DataContract]
    public class TimeOutResp
    {
        /// <summary>
        /// Both lists are null until assigned, because no constructor creates them.
        /// </summary>
        [DataMember]
        public List<TimeOutPeriod> TimeOutPeriod { get; set; }

        [DataMember]
        public List<TimeOutReason> TimeOutReason { get; set; }
    }

    [DataContract]
    public class TimeOutPeriod
    {
        [DataMember]
        public int TimeOutPeriodId { get; set; }

        [DataMember]
        public string TimeOutPeriodName { get; set; }
    }

    [DataContract]
    public class TimeOutReason
    {
        [DataMember]
        public int TimeOutReasonId { get; set; }

        [DataMember]
        public string TimeOutReasonName { get; set; }
    }
}
