/*
 * Request naming a PXP payment method and the deposit amount.
 */
namespace MELNOVIK.ServiceModel.Cashier
{
    public class PXPRedirectRequest
    {
        public PXPPaymentMethod PaymentMethod { get; set; }

        public decimal DepositAmount { get; set; }
    }
}
