using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Account
{
    /// <summary>
    /// The <see cref="NumWeeks"/> starting with <see cref="Start"/> date
    /// must not exceed the current date
    /// </summary>
    public class GetAcctHistWeeklySummaryArgs
    {
        /// <summary>
        /// Start plus NumWeeks must stay on or before today.
        /// </summary>
        [DataMember] public DateTime Start { get; set; }
        [DataMember] public int NumWeeks { get; set; }
    }
}
