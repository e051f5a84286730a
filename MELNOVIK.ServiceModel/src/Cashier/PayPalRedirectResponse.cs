/*
 * Like PayNearMeRedirectResponse, plus the id of the PayPal transaction.
 */
using MELNOVIK.Model.Cashier;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class PayPalRedirectResponse
    {
        public string RedirectUrl { get; set; }
        public string NotificationUrl { get; set; }
        public long TptcId { get; set; }
    }
}
