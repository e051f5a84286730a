/*
 * Withdrawal amount plus the VIP Preferred account; the form and its AccountInfo each have a
 * RequestTimeout.
 */
using System;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class VIPPreferredWithdrawalForm
    {
        public decimal Amount { get; set; }
        public VIPPreferredAccountInfo AccountInfo { get; set; }
        public TimeSpan RequestTimeout { get; set; }
    }
}
