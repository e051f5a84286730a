/*
 * Reasons a Sightline deposit or withdrawal cannot proceed. None, at 0, means it can proceed.
 */
namespace MELNOVIK.ViewModels.Account
{
 public enum SightlineCannotDepositReason
 {
  None,
  NotEnrolled,
  SightlineBalanceBelowMinDeposit,
  RgLimitBelowMinDeposit
 }

 public enum SightlineCannotWithdrawReason
 {
  None,
  NotEnrolled,
  AccountBalanceBelowMinDeposit
 }
}
