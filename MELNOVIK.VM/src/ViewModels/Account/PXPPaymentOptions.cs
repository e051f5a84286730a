/*
 * Payment methods offered through PXP: two card brands, PayPal and PayNearMe.
 */
namespace MELNOVIK.ViewModels.Account
{
 public enum PXPPaymentOptions
 {
  VisaCard,
  MasterCard,
  Paypal,
  PayNearMe
 }
}
