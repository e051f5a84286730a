/*
 * Deposit amount plus the VIP Preferred account; same shape as VIPPreferredWithdrawalForm.
 */
using System;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class VIPPreferredDepositForm
    {
        public decimal Amount { get; set; }
        public VIPPreferredAccountInfo AccountInfo { get; set; }
        public TimeSpan RequestTimeout { get; set; }
    }
}
