/*
 * Single decimal amount for requesting a PayNearMe deposit redirect.
 */
namespace MELNOVIK.ServiceModel.Cashier
{
    public class PayNearMeDepositRedirectArgs
    {    
        public decimal Amount { get; set; }
    }
}
