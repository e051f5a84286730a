/*
 * Sightline pre-enrollment result: the enroll-and-fund status, a transaction id and string form
 * fields keyed by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Cashier;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class SightlinePreEnrollmentResp
    {
        /// <summary>
        /// Written as the enum member name by StringEnumConverter, in the same way as
        /// EnrollFundStatus in GetSightlineInfoResp.
        /// </summary>
        [DataMember, JsonConverter(typeof(StringEnumConverter))]
        public SightlineEnrollFundAccountStatus EnrollFundStatus { get; set; }

        [DataMember]
        public long TptcId { get; set; }

        [DataMember]
        public Dictionary<string, string> FormFields { get; set; } 
    }
}
