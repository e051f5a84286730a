/*
 * Redirect and notification URLs returned for a PayNearMe deposit.
 */
using MELNOVIK.Model.Cashier;

namespace MELNOVIK.ServiceModel.Cashier
{
    public class PayNearMeRedirectResponse
    {
        public string RedirectUrl { get; set; }
        public string NotificationUrl { get; set; }
    }
}
