/*
 * Redirect value and URL for a PXP payment, tied to its transaction id.
 */
namespace MELNOVIK.ServiceModel.Cashier
{
    public class PXPRedirectDataResponse
    {
        public string RedirectValue { get; set; }
        public long TptcId { get; set; }

        public string RedirectUrl { get; set; }
    }
}
