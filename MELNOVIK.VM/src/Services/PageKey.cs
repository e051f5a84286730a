/*
 * Declares two enums: keys for registration workflows and keys for the app's screens and views.
 * Both use implicit numbering from 0, so stored or compared numeric values shift if members are
 * reordered or inserted before others.
 */
namespace MELNOVIK.Services
{
 /// <summary>
 /// None is 0, so a default-initialized field of this type reads as None.
 /// </summary>
 public enum RegistrationWorkflowKey
 {
  None,
  WorkflowA
 }

 /// <summary>
 /// Initializing is 0 and so is the default value of any unassigned ViewKey. The list groups
 /// account, deposit and withdrawal, sports, live, cards, contests, info, registration and PXP
 /// payment screens.
 /// </summary>
 public enum ViewKey
 {
  Initializing,
  Landing,
  Login,
  PwdExpired,
  NewPwdExpired,
  TwoFactorAuthentication,
  MultiFactorAuthentication,
  MyAccount,
  ContactInfo,
  AddEmailAddress,
  SendEmailAuthCode,
  EnterEmailAuthCode,
  EditEmail,
  PendingTickets,
  PendingTicketDetail,
  AcctHistorySummary,
  AcctHistory,
  AcctHistoryDetail,
  ChangePwd,
  Transfers,
  Messages,
  MasterWalletTransfer,
  DepositMenu,
  WithdrawalMenu,
  // SIGHTLINE
  SightlineDeposit,
  SightlineWithdrawal,
  SightlineWebView,

  QueryLocationPref,
  SettingsMenu,
  DefaultBetAmounts,
  LocationSettings,
  EditLocationPref,
  Sports,
  GameList,
  SportsBetSlip,
  ConfirmBets,
  SellBetsResults,
  LiveInventory,
  LiveSellBetResults,
  // Cards
  CardList,
  Card,
  CardRules,
  CreateCardBet,
  Racing,
  ContestMenu,
  ContestActiveEntries,
  ContestResultsMenu,
  ContestResults,
  ContestEntryDetails,
  ContestSportsPlaySlip,
  ContestConfirmSportsPicks,
  ContestSubmitSportsPicksResult,
  ContestSportsEntryLegDetails,
  Info,
  CasinoInfo,
  About,
  WebView,
  RegWorkflowAOverview,
  RegWorkflowAForm,
  RegWorkflowAConfirm,
  RegWorkflowACustAgreement,
  RegWorkflowAWelcome,
  Custom1,
  Custom2,
  CardDeposit,
  PXPPostPayment,
  PXPVipPreferedEnrollment,
  PXPVipPreferedDeposit,
  PXPVipPreferedAddAccount,
  PXPVipPreferedWithdrawal,
  PXPPaypalWithdrawal,

  /// <summary>
  /// The trailing comma after the last member is legal C# and has no effect.
  /// </summary>
  DynamicEnvironment,

 }
 
}
