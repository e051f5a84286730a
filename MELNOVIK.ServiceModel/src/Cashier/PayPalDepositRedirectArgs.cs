/*
 * Deposit amount for requesting a PayPal redirect; PayNearMeDepositRedirectArgs has the same
 * shape.
 */
namespace MELNOVIK.ServiceModel.Cashier
{
    public class PayPalDepositRedirectArgs
    {       
        public decimal Amount { get; set; }
    }
}
