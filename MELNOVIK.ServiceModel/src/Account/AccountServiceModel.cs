/*
 * Defines the serializable request and response shapes for the player account service, and the
 * IPlayerService contract that uses them. Login and AutoLogin both return a LoginResp. It bundles
 * a session id, the player, KYC and email status, and an embedded GetBalanceResp. The same balance
 * shape also comes back from GetBalance and MasterWalletTransfer. Registration, validation and CRM
 * calls exchange loosely typed string-keyed dictionaries rather than fixed classes. Only the login
 * calls hand out a PlayerSessionID, and no member takes one back, so implementations must resolve
 * the current player from their own context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Annotations;
using IKYCServiceModel;
using System.Threading;
using System.Threading.Tasks;


namespace MELNOVIK.ServiceModel.Account
{
  #region >>> PlayerService.LoginRequest/Response <<<

  /// <summary>
  /// Graded from None (0) up to VeryStrong (5), so a higher number means a stronger password and
  /// values can be compared numerically. Each member carries EnumMember, so DataContract
  /// serialization writes its name.
  /// </summary>
  [DataContract]
  public enum PasswordStrength
  {
    [EnumMember]
    None = 0,
    [EnumMember]
    Weak = 1,
    [EnumMember]
    Fair = 2,
    [EnumMember]
    Good = 3,
    [EnumMember]
    Strong = 4,
    [EnumMember]
    VeryStrong = 5
  }

  [DataContract]
  public class LoginArgs
  {
    [DataMember]
    public string UserName { get; set; }
    [DataMember]
    public string Password { get; set; }
    /// <summary>
    /// The device the login comes from (the analytics device id); absent from older clients.
    /// </summary>
    [DataMember]
    [SwaggerOptional]
    public string DeviceId { get; set; }
  }

  /// <summary>
  /// Input to AutoLogin: a free-form map of issuer values, taken instead of the user name and
  /// password in LoginArgs. Which keys it needs is decided by the implementation.
  /// </summary>
  [DataContract]
  public class LoginTokenData
  {
    [DataMember]
    public Dictionary<string, string> IssuerValues { get; set; }
  }

  /// <summary>
  /// Returned by both Login and AutoLogin, so either path yields the same session id, player,
  /// currency, status flags and balance snapshot.
  /// </summary>
  [DataContract]
  public class LoginResp
  {
    [DataMember]
    public int PlayerSessionID { get; set; }
    [DataMember]
    public string UserName { get; set; }
    [DataMember]
    public Player Player { get; set; }
    [DataMember]
    public Currency Currency { get; set; }
    [DataMember]
    public bool CardsEnabled { get; set; }
    /// <summary>
    /// A non-nullable DateTime, so when no value is set it serializes as DateTime.MinValue rather
    /// than being left out.
    /// </summary>
    [DataMember]
    public DateTime PwdExpires { get; set; }
    /// <summary>
    /// StringEnumConverter makes Json.NET write the member name instead of its number, so JSON
    /// clients see text values for KycStatus here and for EmailStatus below.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public KycStatus KycStatus { get; set; }
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public EmailStatus EmailStatus { get; set; }
    [DataMember]
    public GetBalanceResp Balance { get; set; }
    [DataMember]
    [SwaggerOptional]
    public DateTime? LastLoginStart { get; set; }
    [DataMember]
    [SwaggerOptional]
    public Dictionary<string, string> AuthDelegateData { get; set; }
    [DataMember]
    [SwaggerOptional]
    public bool ConsentUpgradeRequred { get; set; }
    [DataMember]
    [SwaggerOptional]
    public bool PlayerKycWelcomeViewed { get; set; }

    [DataMember]
    [SwaggerOptional]
    public bool IsWelcomeScreenViewed { get; set; }
    [DataMember]
    [SwaggerOptional]
    public bool IsPlayerRegisterdFromCRM { get; set; }
  }

  #endregion

  #region >>> PlayerService.GetBalanceRequest/Response <<<

  /// <summary>
  /// Balance snapshot shared by GetBalance, LoginResp and MasterWalletTransferResp. Amounts use
  /// decimal, so money sums keep exact base-10 values with no binary floating-point rounding.
  /// </summary>
  [DataContract]
  public class GetBalanceResp
  {
    /// <summary>
    /// Unlike LoginResp.KycStatus, this property has no StringEnumConverter, so Json.NET writes it
    /// as a number by default.
    /// </summary>
    [DataMember]
    public KycStatus KycStatus { get; set; }
    [DataMember]
    public decimal Balance { get; set; }
    [DataMember]
    public decimal NonRestrictedBalance { get; set; }
    [DataMember]
    public decimal RestrictedBalance { get; set; }
    [DataMember]
    public decimal SportsPending { get; set; }
    [DataMember]
    public decimal RacePending { get; set; }
    [DataMember]
    public decimal InProgPending { get; set; }
    /// <summary>
    /// The only nullable amount in this class. Null means no master wallet figure was supplied,
    /// which is distinct from a zero balance.
    /// </summary>
    [DataMember]
    [SwaggerOptional]
    public decimal? MasterWalletBalance { get; set; }
    [DataMember]
    public decimal WithdrawableBalance { get; set; }
  }

  #endregion

  #region >>> PlayerService.MasterWalletTransferArgs/Response <<<

  /// <summary>
  /// Amount is a single decimal with no sign or range check here, so how zero or negative amounts
  /// are handled is up to the implementation.
  /// </summary>
  [DataContract]
  public class MasterWalletTransferArgs
  {
    [DataMember]
    public decimal Amount { get; set; }
  }

  [DataContract]
  public class MasterWalletTransferResp
  {
    [DataMember]
    public GetBalanceResp Balance { get; set; }
  }

  #endregion

  #region >>> PlayerService.ResetPasswordNedsArgs <<<

  /// <summary>
  /// Shared by ValidateResetPasswordNeds and ResetPasswordNeds. The identity fields (name, email,
  /// date of birth and last four SSN digits) travel in one payload with NewPassword.
  /// </summary>
  [DataContract]
  public class ResetPasswordNedsArgs
  {
    [DataMember]
    public string FirstName { get; set; }

    [DataMember]
    public string LastName { get; set; }

    [DataMember]
    public string EmailAddress { get; set; }

    [DataMember]
    public DateTime Dob { get; set; }

    /// <summary>
    /// Kept as a string, so leading zeros in the four digits survive.
    /// </summary>
    [DataMember]
    public string SsnLast4 { get; set; }

    [DataMember]
    public string NewPassword { get; set; }
  }

  #endregion

  [DataContract]
  public class PlayerPasswordRule
  {
    [DataMember]
    public int MinLength { get; set; }
  }

  #region >>> PlayerService.Get/ModifyContactInfo <<<

  [DataContract]
  public class GetContactInfoResp
  {
    [DataMember]
    public IEnumerable<PlayerEmailAddress> EmailAddresses { get; set; }
  }

  #endregion

  #region >>> PlayerService.GetPendingTicketsRequest/Response <<<

  [DataContract]
  public class GetPendingTicketsResp
  {
    [DataMember]
    public IEnumerable<Ticket> Tickets { get; set; }
  }

  #endregion

  #region >>> PlayerService.GetAcctHist/Response <<<

  public class GetAcctHistoryDateRangeSummaryArgs
  {
    [DataMember]
    public DateTime Start { get; set; }
    [DataMember]
    public DateTime End { get; set; }
  }

  #endregion

  #region >>> PlayerService.GetCashNotification/Response <<<

  public class GetCashNotificationResp
  {
    [DataMember]
    public List<CashTrans> Trans { get; set; }
  }

  #endregion

  #region >>> PlayerService.RegisterArgs/Response <<<

  [DataContract]
  public class RegisterArgs
  {
    /// <summary>
    /// Registration form fields keyed by name. Because the values are typed as object, Json.NET
    /// deserializes whole numbers as Int64 and nested objects as JObject, so consumers must convert
    /// values before use.
    /// </summary>
    [DataMember]
    public Dictionary<string, object> Values { get; set; }

  }

  /// <summary>
  /// ErrorMessage sits alongside PlayerId and AcctNum, so a failed registration can be reported in
  /// the response body.
  /// </summary>
  [DataContract]
  public class RegisterResp
  {
    [DataMember]
    public int PlayerId { get; set; }

    [DataMember]
    public string AcctNum { get; set; }

    [DataMember]
    public Dictionary<string, object> Values { get; set; }

    [DataMember]
    public string ErrorMessage { get; set; }
  }

  #endregion

  #region >>> PlayerService.ValidateRegistrationArgs/Response <<<

  [DataContract]
  public class ValidateRegistrationArgs
  {
    [DataMember]
    public Dictionary<string, object> Values { get; set; }
  }

  [DataContract]
  public class ValidateRegistrationResp
  {
    [DataMember]
    public Dictionary<string, object> Values { get; set; }
  }

  #endregion

  #region >>> PlayerService.PlayerVerifiedMailDetails/Response <<<
  public class PlayerVerifiedMailDetails
  {
    [DataMember]
    public DateTime Created { get; set; }

    [DataMember]
    public string EmailAddress { get; set; }

    [DataMember]
    public int Status { get; set; }

    [DataMember]
    public string FirstName { get; set; }

    [DataMember]
    public string LastName { get; set; }
  }

  #endregion

  #region >>> VerifyEmailAddressArgs

  [DataContract]
  public class VerifyEmailAddressArgs
  {
    [DataMember]
    public string EmailAddress { get; set; }

    [DataMember]
    public string AuthCode { get; set; }

  }

  #endregion

  public interface IPlayerService
  {
    #region >>> Login, Logout  <<<

    /// <summary>
    /// Takes no arguments, so the answer depends on session state held by the implementation.
    /// </summary>
    bool IsLoggedIn();

    LoginResp Login(LoginArgs request);

    LoginResp AutoLogin(LoginTokenData request);

    void Logout();

    #endregion

    #region >>> Password Management <<<

    void ChangePassword(ChangePasswordArgs request);

    void ValidateResetPasswordNeds(ResetPasswordNedsArgs request);

    void ResetPasswordNeds(ResetPasswordNedsArgs request);

    PlayerPasswordRule GetPasswordRule();

    #endregion

    #region >>> Account/Profile Info  <<<

    GetBalanceResp GetBalance();

    GetContactInfoResp GetContactInfo();

    GetPendingTicketsResp GetPendingTickets();

    GetAcctHistSummaryResp GetAcctHistWeeklySummary(GetAcctHistWeeklySummaryArgs request);

    GetAcctHistSummaryResp GetAcctHistDateRangeSummary(GetAcctHistoryDateRangeSummaryArgs request);

    /// <summary>
    /// The weekly and date-range summaries share GetAcctHistSummaryResp, while this '2' variant
    /// uses its own argument and response types.
    /// </summary>
    GetAcctHistSummaryResp2 GetAcctHistDateRangeSummary2(GetAcctHistoryDateRangeSummaryArgs2 request);

    GetAcctHistResp GetAcctHist(GetAcctHistArgs request);

    MasterWalletTransferResp MasterWalletTransfer(MasterWalletTransferArgs request);

    #endregion

    #region >>> Contact Info Maintenance  <<<

    AddEmailAddressResp AddEmailAddress(string emailAddress);

    void RemoveEmailAddress(string emailAddress);

    void SendEmailVerification(string emailAddress);

    void VerifyEmailAddress(VerifyEmailAddressArgs args);

    #endregion

    #region >>> Registration <<<

    IEnumerable<StateProv> ListCountrySubdivs(string countryCode);

    /// <summary>
    /// List already registered player with his details, Used for password reset.
    /// </summary>
    Dictionary<string, object> CrmLookupAccount(Dictionary<string, object> values);

    ValidateRegistrationResp ValidateRegistration(ValidateRegistrationArgs args);

    RegisterResp Register(RegisterArgs registerArgs);

    Dictionary<string, object> CrmCreateAccount(Dictionary<string, object> keyValues);

    Dictionary<string, object> ConfirmRegistration(Dictionary<string, object> form);

    #endregion

    #region >>> Cash Notification <<<

    GetCashNotificationResp GetCashNotification();

    void AcknowledgeCashNotification(Int32 transId);

    #endregion

    #region >>> KYC <<<

    /// <summary>
    /// Accepts a CancellationToken even though it returns KYCData directly rather than a Task.
    /// </summary>
    KYCData UpdateAndVerifyKYC(PlayerInfo playerInfo, CancellationToken cancellationToken);

    PlayerInfo GetPlayerDetails();

    PlayerContactDetails GetContactDetails();

    IDictionary<Int32,string> GetKycDocumentTypes();

    IDictionary<string, string> GetKycconfiguration();

    #endregion KYC

    #region CRM

    IDictionary<string, string> GetPlayerCRMStatus();

    /// <summary>
    /// The only member here that returns a Task, so callers await it. It also takes a
    /// CancellationToken.
    /// </summary>
    Task<IDictionary<string,bool>> GetCRMFlag(CancellationToken cancellationToken);

    decimal GetCRMPlayerRewardPoints();

    CRMPlayerRewardPointsHistResp  GetCRMPlayerRewardPointsHistory(DateTime dateCriteria);

    string GetRewardPointsName();
    #endregion
    
    CheckTypeDetails GetPlayerLastBetCheckTypeInfo ();

    void EmailUpdateForExistingUser(ForceEmailUpdateArgs request);

    bool CheckEmailSSNExist(EmailSSNvalidator keyValues);
    
    void AcceptConsent(int consentId);

    void PlayerViewAcknowledge(string viewName);
    Dictionary<string, bool> IsPlayerVerified();

    bool UploadRegistrationDocs(ImageUpload keyValues);
  }
}
