/*
 * VIP Preferred enrollment data: ID number, ID type and ID state, check account and routing
 * numbers, and a request timeout.
 */
using System;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class VIPPreferredEnrollmentForm
    {
        public string IDNumber { get; set; }
        public string IDType { get; set; }
        public string CheckAccountNumber { get; set; }
        public string CheckRoutingNumber { get; set; }
        public string IDState { get; set; }
        public TimeSpan RequestTimeout { get; set; }
    }
}
