/*
 * Declares the cashier service contract: the deposit and withdrawal operations for each funding
 * channel (Sightline, PXP real-time payments, VIP Preferred, PayPal and PayNearMe), plus the card
 * methods offered through PXP. It holds only signatures, so request and response shapes are set
 * here while behaviour sits in the implementations.
 */
using MELNOVIK.Model.Cashier;
using MELNOVIK.Model.Account;

namespace MELNOVIK.ServiceModel.Cashier
{
  /// <summary>
  /// The names are part of the contract, and the values follow declaration order starting with
  /// VisaCard = 0.
  /// </summary>
  public enum PXPPaymentMethod
  {
    VisaCard,
    MasterCard
  }

  public interface ICashierService
  {
    /// <summary>
    /// Neither options call takes an argument, so the player is identified from context outside the
    /// parameters.
    /// </summary>
    GetDepositOptionsResp GetDepositOptions();

    GetWithdrawalOptionsResp GetWithdrawalOptions();

    #region >>> Sightline <<<

    GetSightlineInfoResp GetSightlineInfo();

    SightlinePreEnrollmentResp SightlinePreEnrollmentFunding();

    SightlinePostEnrollmentFundingResp SightlinePostEnrollmentFunding(SightlinePostEnrollmentFundingArgs args);

    GetSightlineDepositInfoResp GetSightlineDepositInfo();

    DepositResp SightlineDeposit(SightlineDepositArgs args);

    GetSightlineWithdrawalInfoResp GetSightlineWithdrawalInfo();

    WithdrawalResp SightlineWithdrawal(SightlineWithdrawalArgs args);

    #endregion

    #region >>> Real-Time Deposit and Withdrawal <<<

    PXPRedirectDataResponse GetPXPRedirectData(PXPRedirectRequest pxpRedirectRequest);

    GetPXPTptcResponse GetPXPTptcStatus(GetPXPTptcStatusRequest request);

    #endregion

    #region >>> VIP Preferred <<<

    GetVIPPreferredInfoResponse GetVIPPreferredInfo();

    /// <summary>
    /// Enrolment returns the same response type as GetVIPPreferredInfo, so a caller can refresh its
    /// view from the enrolment result.
    /// </summary>
    GetVIPPreferredInfoResponse EnrollVIPPreferred(VIPPreferredEnrollmentForm enrollmentForm);

    void RegisterVIPPreferredBankAccount(VIPPreferredAccountInfo accountInfo);

    WithdrawalResp VIPPreferredWithdraw(VIPPreferredWithdrawalForm withdrawalForm);

    DepositResp VIPPreferredDeposit(VIPPreferredDepositForm depositForm);
    /// <summary>
    /// Reports whether the player has already made an online deposit, for first-deposit handling.
    /// </summary>
    bool CheckForOnlineFirstDeposit();
    #endregion

    #region>>>Paypal<<<

    PayPalRedirectResponse PayPalDepositRedirect(PayPalDepositRedirectArgs payPalDepositArgs);

    DepositResp PayPalDeposit(PayPalDepositArgs payPalDepositArgs);
    /// <summary>
    /// Unlike the other withdrawal calls, this returns a PayPal-specific initiation response rather
    /// than WithdrawalResp.
    /// </summary>
    PayPalWithdrawalInitResp PaypalWithdraw(PaypalWithdrawalForm withdrawalForm);
    
    /// <summary>
    /// Reuses the PXP status request and response types, so any change to those types also affects
    /// the PayPal status check.
    /// </summary>
    GetPXPTptcResponse GetPayPalTptcStatus(GetPXPTptcStatusRequest request);

    PaypalAccountInfo PaypalPlayerInfo();

    #endregion

    #region >>> PayNearMe<<<

    PayNearMeRedirectResponse PayNearMeDepositRedirect(PayNearMeDepositRedirectArgs payNearMeDepositRedirectArgs);
    
    #endregion

  }


}
