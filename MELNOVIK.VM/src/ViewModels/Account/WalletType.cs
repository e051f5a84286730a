/*
 * Distinguishes the master wallet from the MELNOVIK wallet in transfers.
 */
namespace MELNOVIK.ViewModels.Account
{
 public enum WalletType
 {
  Master,
  MELNOVIK
 }
}
