/*
 * PayPal account details nested in PaypalWithdrawalForm: player and payment account ids, email,
 * available amount, user id and a request timeout.
 */
using System;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class PaypalAccountInfo
    {
        public string PaypalPlayerId { get; set; }
        public string EmailAddress { get; set; }
        public string PaymentAccountId { get; set; }
        public decimal AvailableAmount { get; set; }
        public string UserId { get; set; }
        public TimeSpan RequestTimeout { get; set; }
    }
}
