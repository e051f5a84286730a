/*
 * Maps API fault reasons to user-facing error text. The exception overload copies its Reason and
 * Properties into an ApiFault2 and delegates to the fault overload. That overload switches on the
 * reason and returns either a fixed English sentence, a StringService lookup by key, or text built
 * from values in the fault's Properties. Reasons with no case fall back to the enum name.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Live;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;

namespace MELNOVIK.Extensions
{
 public static class FaultExceptionExtension
 {
  /// <summary>
  /// Resolved once from the SimpleIoc container when the class is first used, so StringService must
  /// be registered before any error message is built.
  /// </summary>
  static StringService _strings = SimpleIoc.Default.GetInstance<StringService>();

  public static string ErrorMessage(this ApiFaultException2 faultEx)
  {
   // A new ApiFault2 lets both overloads share one switch instead of duplicating the mapping.
   return ErrorMessage(
     new ApiFault2
     {
      Reason  = faultEx.Reason,
      Properties = faultEx.Properties
     });
  }

  /// <summary>
  /// Cases that read fault.Properties rely on the server supplying the named keys for that reason.
  /// </summary>
  public static string ErrorMessage(this ApiFault2 fault)
  {
   switch(fault.Reason)
   {
    case ApiFaultReason.Other:
     return $"MELNOVIK ERROR - OTHER";
    case ApiFaultReason.SessionNotAuthorized: return "Account not authorized.";
    case ApiFaultReason.SessionNotActive: return "Account not active.";
    case ApiFaultReason.SessionExpiredAge: return "For regulatory reasons, we had to close your account because your account details and age could not be verified in time.";
    case ApiFaultReason.SessionRgExcluded: return "We regret to inform you that your account has been closed. If you have any questions, please contact customer service.";
    case ApiFaultReason.SelectionCannotBeMultiSelected: return "This selection cannot be used in multi - selection wagers.";
    case ApiFaultReason.InvalidPlayerSession: return $"Invalid Player Session.";
    case ApiFaultReason.SessionInvalidPassword: return "Invalid account number or password";
    // This and the other _strings cases take text from StringService by key rather than
    // hard-coding it.
    case ApiFaultReason.SessionLocked: return _strings["AccountLockedText"];
    case ApiFaultReason.BadTag: return "Your account is not enabled for account wagering.";
    case ApiFaultReason.IdMissingOrExpired: return "Your identification we have on file is expired. Please contact customer service.";
    case ApiFaultReason.IdUnconfirmed: return "We are required to have a valid form of identification on file for your account. Please contact customer service.";
    case ApiFaultReason.SessionNotEnabled: return "Your account has been disabled. If you have any questions, please contact customer service.";
    case ApiFaultReason.SessionBlockedIp: return "Your IP address has been blocked and you will not be able to log in. If you have any questions, please contact customer service.";
    case ApiFaultReason.SessionExpiredMultiplayer: return _strings["Fault.Message.LoginRgExcluded"];
    case ApiFaultReason.SessionIncompleteRegistration: return "Sorry, but due to incomplete registration, you will not be able to log in. Please contact our customer service team who will assist you with this issue.";
    case ApiFaultReason.SessionBlockedCurrency: return "Access to our site is blocked for your currency. If you have any questions, please contact customer service.";
    case ApiFaultReason.SessionGeneric: return "We have encountered an issue with your account. Please contact customer service.";
    case ApiFaultReason.SessionNoResult: return "Login failed due to a technical problem. Please try again later.";
    case ApiFaultReason.PasswordIdentical: return "Failed password history.";
    case ApiFaultReason.EmailAlreadyValidated: return "This email address has already been verified.";
    case ApiFaultReason.InvalidEmailDetail: return "Email address is already in use by another account.";
    case ApiFaultReason.LineNotAvailable: return "A line is no longer available on this selection.";
    case ApiFaultReason.GameClosed: return "The game is closed.";
    case ApiFaultReason.GameStarted: return "The game has started.";
    // The minimum arrives as a ready-formatted string and is inserted as is.
    case ApiFaultReason.MinBetRequired: return $"Minimum bet is {fault.Properties["MinBetAmountString"]}";
    case ApiFaultReason.MaximumBetAmountExceeded:
     // The player's currency comes from the VmMain instance at the moment the message is built, so
     // it reflects the current session.
     var plc = SimpleIoc.Default.GetInstance<VmMain>().PlayerCurrency;
     // MaxBetAmount is converted to decimal so it can be formatted with the player currency's
     // Format string instead of printed raw.
     var max = Convert.ToDecimal(fault.Properties["MaxBetAmount"]);
     return "Maximum bet is " + max.ToString(plc.Format);
    case ApiFaultReason.InvalidMultipleSelectionCount: return $"This bet requires a minimum of {fault.Properties["MinSelections"]} selections.";
    case ApiFaultReason.MaxSelectionsExceeded: return $"The maximum number of selections allowed in this bet is {fault.Properties["MaxSelections"]}.";
    case ApiFaultReason.InvalidMinGameCount: return $"This bet requires selections from a minimum of {fault.Properties["MinGames"]} different games.";
    // Both the old and new line values come straight from Properties, so the text shows them as
    // the server formatted them.
    case ApiFaultReason.LineChanged: return $"Line has changed from {fault.Properties["OldLine"]} to {fault.Properties["NewLine"]}.";
    case ApiFaultReason.ConflictingSelections: return "This selection cannot be combined with " + fault.Properties["With"];
    case ApiFaultReason.BadBet:  return "Failed bet validation.";
    case ApiFaultReason.InsufficientFunds: return "Insufficient funds.";
    case ApiFaultReason.InvalidPosition: return _strings["Fault.Message.InvalidPosition"];
    case ApiFaultReason.PositionRequired: return _strings["Fault.Message.PositionRequired"];
    case ApiFaultReason.ProhibitedSoftware: return _strings["Fault.Message.ProhibitedSoftware"];
    case ApiFaultReason.ServiceClosed: return _strings["Fault.Message.ServiceClosed"];
    case ApiFaultReason.BetRgExcluded: return _strings["Fault.Message.BetRgExcluded"];
    case ApiFaultReason.BetRgExcludedPermanent: return _strings["Fault.Message.BetRgExcludedPermanent"];
    case ApiFaultReason.RgLimitExceeded: return _strings["Fault.Message.RgLimitExceeded"];
    case ApiFaultReason.RgDepositLimitExceeded: return _strings["Fault.Message.RgDepositLimitExceeded"];
    case ApiFaultReason.RgSessionExceeded: return _strings["Fault.Message.RgSessionExceeded"];
    case ApiFaultReason.ContestPicksExceeded: return "The maximum number of picks have already been submitted for this entry on this contest leg.";
    // Any reason without a case shows its enum member name, so newly added reasons still produce
    // some text.
    default: return $"{fault.Reason}";
   }
  }
 }
}
