/*
 * Maps cashier endpoints under /api/cashier onto typed POST calls. They list deposit and
 * withdrawal options and handle deposit, withdrawal, redirect and status calls for the Sightline,
 * PXP, VIP Preferred, PayPal and PayNearMe flows. Each method fixes a path and the argument and
 * result types; the base class does the HTTP, JSON and error handling. Unlike the app, contest and
 * player services, this constructor is public, so instances can be built outside the factory if a
 * base address and client are supplied.
 */
using MELNOVIK.ServiceModel.Cashier;
using System.Net.Http;
using System.Threading.Tasks;

namespace MELNOVIK.AppServices
{
    public class MobileCashierService : ApiServiceClientBase
    {
        public MobileCashierService(string baseAddress, HttpClient client) : base(baseAddress, client)
        {

        }

        public async Task<GetDepositOptionsResp> GetDepositOptions()
        {
            return await PostFunc<GetDepositOptionsResp>("/api/cashier/GetDepositOptions");
        }

        public async Task<GetWithdrawalOptionsResp> GetWithdrawalOptions()
        {
            return await PostFunc<GetWithdrawalOptionsResp>("/api/cashier/GetWithdrawalOptions");
        }

        public async Task<GetSightlineInfoResp> GetSightlineInfo()
        {
            return await PostFunc<GetSightlineInfoResp>("/api/cashier/GetSightlineInfo");

        }
        public async Task<SightlinePreEnrollmentResp> SightlinePreEnrollmentFunding()
        {
            return await PostFunc<SightlinePreEnrollmentResp>("/api/cashier/SightlinePreEnrollmentFunding");
        }

        public async Task<SightlinePostEnrollmentFundingResp> SightlinePostEnrollmentFunding(SightlinePostEnrollmentFundingArgs args)
        {
            return await PostFunc<SightlinePostEnrollmentFundingArgs, SightlinePostEnrollmentFundingResp>("/api/cashier/SightlinePostEnrollmentFunding", args);
        }

        public async Task<GetSightlineDepositInfoResp> GetSightlineDepositInfo()
        {
            return await PostFunc<GetSightlineDepositInfoResp>("/api/cashier/GetSightlineDepositInfo");
        }
        /// <summary>
        /// The Sightline, VIP Preferred and PayPal deposits all return DepositResp, so callers can
        /// handle their results the same way.
        /// </summary>
        public async Task<DepositResp> SightlineDeposit(SightlineDepositArgs args)
        {
            return await PostFunc<SightlineDepositArgs, DepositResp>("/api/cashier/SightlineDeposit", args);
        }

        public async Task<GetSightlineWithdrawalInfoResp> GetSightlineWithdrawalInfo()
        {
            return await PostFunc<GetSightlineWithdrawalInfoResp>("/api/cashier/GetSightlineWithdrawalInfo");
        }
        /// <summary>
        /// The Sightline and VIP Preferred withdrawals share WithdrawalResp. The PayPal withdrawal
        /// returns its own PayPalWithdrawalInitResp instead.
        /// </summary>
        public async Task<WithdrawalResp> SightlineWithdrawal(SightlineWithdrawalArgs args)
        {
            return await PostFunc<SightlineWithdrawalArgs, WithdrawalResp>("/api/cashier/SightlineWithdrawal", args);
        }

        public async Task<PXPRedirectDataResponse> GetPXPRedirectData(PXPRedirectRequest args)
        {
            return await PostFunc<PXPRedirectRequest, PXPRedirectDataResponse>("/api/cashier/GetPXPRedirectData", args);
        }

        /// <summary>
        /// The method name differs from the endpoint: this posts to GetPXPTptcStatus.
        /// </summary>
        public async Task<GetPXPTptcResponse> GetPXPTptcTransStatus(GetPXPTptcStatusRequest args)
        {
            return await PostFunc<GetPXPTptcStatusRequest, GetPXPTptcResponse>("/api/cashier/GetPXPTptcStatus", args);
        }

        public async Task<GetVIPPreferredInfoResponse> GetVIPPreferredInfo()
        {
            return await PostFunc<GetVIPPreferredInfoResponse>("/api/cashier/GetVIPPreferredInfo");
        }

        /// <summary>
        /// Returns the same type as GetVIPPreferredInfo rather than a separate enrollment result.
        /// </summary>
        public async Task<GetVIPPreferredInfoResponse> EnrollVIPPreferred(VIPPreferredEnrollmentForm args)
        {
            return await PostFunc<VIPPreferredEnrollmentForm, GetVIPPreferredInfoResponse>("/api/cashier/EnrollVIPPreferred", args);
        }

        /// <summary>
        /// Returns no data. Finishing without an exception is the only sign of success, since the
        /// base class throws on any non-success status.
        /// </summary>
        public async Task RegisterVIPPreferredBankAccount(VIPPreferredAccountInfo args)
        {
            await PostAction("/api/cashier/RegisterVIPPreferredBankAccount", args);
        }

        public async Task<DepositResp> VIPPreferredDeposit(VIPPreferredDepositForm args)
        {
            return await PostFunc<VIPPreferredDepositForm, DepositResp>("/api/cashier/VIPPreferredDeposit", args);
        }

        public async Task<WithdrawalResp> VIPPreferredWithdraw(VIPPreferredWithdrawalForm args)
        {
            return await PostFunc<VIPPreferredWithdrawalForm, WithdrawalResp>("/api/cashier/VIPPreferredWithdraw", args);
        }

        public async Task<bool> CheckForOnlineFirstDeposit()
        {
            // The answer arrives as a JSON boolean. An error status throws rather than yielding
            // false.
            return await PostFunc<bool>("/api/cashier/CheckForOnlineFirstDeposit");
        }

        #region Paypal
        /// <summary>
        /// The PayPal deposit is split into two steps: this redirect call, which returns redirect
        /// data, and a separate PayPalDeposit call with its own arguments.
        /// </summary>
        public async Task<PayPalRedirectResponse> PayPalDepositRedirect(PayPalDepositRedirectArgs args)
        {
            return await PostFunc<PayPalDepositRedirectArgs, PayPalRedirectResponse>("/api/cashier/PayPalDepositRedirect", args);
        }

        public async Task<DepositResp> PayPalDeposit(PayPalDepositArgs args)
        {
            return await PostFunc<PayPalDepositArgs, DepositResp>("/api/cashier/PayPalDeposit", args);
        }

        public async Task<PayPalWithdrawalInitResp> PaypalWithdraw(PaypalWithdrawalForm args)
        {
            return await PostFunc<PaypalWithdrawalForm, PayPalWithdrawalInitResp>("/api/cashier/PaypalWithdraw", args);
        }

        /// <summary>
        /// Reuses the PXP status request and response types but posts to a PayPal-specific path.
        /// </summary>
        public async Task<GetPXPTptcResponse> GetPayPalTptcStatus(GetPXPTptcStatusRequest args)
        {
            return await PostFunc<GetPXPTptcStatusRequest, GetPXPTptcResponse>("/api/cashier/GetPayPalTptcStatus", args);
        }

        public async Task<PaypalAccountInfo> PaypalPlayerInfo()
        {
            return await PostFunc<PaypalAccountInfo>("/api/cashier/PaypalPlayerInfo");
        }
        #endregion

        /// <summary>
        /// PayNearMe has only this redirect call here, with no matching deposit or status method in
        /// this class.
        /// </summary>
        public async Task<PayNearMeRedirectResponse> PayNearMeDepositRedirect(PayNearMeDepositRedirectArgs args)
        {
            return await PostFunc<PayNearMeDepositRedirectArgs, PayNearMeRedirectResponse>("/api/cashier/PayNearMeDepositRedirect", args);
        }
    }
}
