/*
 * VIP Preferred state: enrollment status (sent by name through StringEnumConverter), string form
 * fields for enrolling, linked bank accounts, deposit and withdrawal info, and a response message;
 * the class has no DataContract attributes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model.Cashier;
using System.Collections.Generic;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class GetVIPPreferredInfoResponse
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public VIPPreferredEnrollStatus EnrollStatus { get; set; }
        public Dictionary<string, string> EnrollmentFormFields { get; set; }
        public List<VIPPreferredAccountInfo> BankAccounts { get; set; }
        public VIPPreferredDepositInfo DepositInfo { get; set; }
        public VIPPreferredWithdrawalInfo WithdrawalInfo { get; set; }
        public string ResponseMessage { get; set; }
    }
}
