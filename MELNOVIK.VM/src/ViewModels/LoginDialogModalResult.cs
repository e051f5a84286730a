/*
 * Outcomes of the login dialog, from cancel and success to follow-up screens.
 */
namespace MELNOVIK.ViewModels
{
 public enum LoginDialogModalResult
 {
  Canceled,
  LoggedIn,
  PwdExpired,
  FindJalteria,
  RegisterWithOutJalteRia,
  Register,
  EmailPage,
  NewPwdExpired,
  TwoFactorAuthentication,
  MultiFactorAuthentication
 }
}
