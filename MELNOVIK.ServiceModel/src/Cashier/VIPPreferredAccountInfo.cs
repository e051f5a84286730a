/*
 * One VIP Preferred linked account: account number, available amount, check routing and account
 * numbers, bank name, user id and a request timeout.
 */
using MELNOVIK.Model.Account;
using System;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class VIPPreferredAccountInfo
    {
        public string VIPPreferredAccountNumber { get; set; }
        public decimal AvailableAmount { get; set; }
        public string CheckRoutingNumber { get; set; }
        public string CheckAccountNumber { get; set; }
        public string CheckBankName { get; set; }
        public string UserId { get; set; }
        public TimeSpan RequestTimeout { get; set; }

    }
}
