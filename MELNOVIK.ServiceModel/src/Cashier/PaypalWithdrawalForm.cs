/*
 * Withdrawal amount plus PayPal account info; the form and the account info each carry their own
 * RequestTimeout.
 */
using MELNOVIK.Model.Cashier;
using System;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class PaypalWithdrawalForm
    {
        public decimal Amount { get; set; }
        public PaypalAccountInfo AccountInfo { get; set; }
        public TimeSpan RequestTimeout { get; set; }
    }
}
