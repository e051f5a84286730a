/*
 * Sightline account state: the enrollment status, an optional balance with the time it was read,
 * and the enroll-and-fund status.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Cashier;
using System;
using System.Runtime.Serialization;

namespace MELNOVIK.ServiceModel.Cashier
{
    [DataContract]
    public class GetSightlineInfoResp
    {
        /// <summary>
        /// StringEnumConverter makes Json.NET write this enum as its member name rather than its
        /// number, so renaming a member changes the value on the wire.
        /// </summary>
        [DataMember, JsonConverter(typeof(StringEnumConverter))]
        public SightlineEnrollmentStatus EnrollmentStatus { get; set; }

        [DataMember]
        public decimal? Balance { get; set; }

        [DataMember]
        public DateTimeOffset? BalanceAsOf { get; set; }

        [DataMember, JsonConverter(typeof(StringEnumConverter))]
        public SightlineEnrollFundAccountStatus EnrollFundStatus { get; set; }
    }
}
