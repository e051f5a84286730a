/*
 * Pairs a raw query string with a PayPal transaction id.
 */
namespace MELNOVIK.ServiceModel.Cashier
{
    public class PayPalDepositArgs
    {
        public string QueryString { get; set; }

        public long TptcId { get; set; }
    }
}
