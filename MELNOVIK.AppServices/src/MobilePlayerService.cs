/*
 * Maps player-account endpoints under /api/player onto typed POST calls. They cover login and
 * auto-login, logout, password change and reset, balance, contact info, tickets, account history,
 * wallet transfer, email management, subdivision lookup and registration. Methods returning plain
 * Task signal success only by finishing without an exception; the rest deserialize a typed
 * response. The internal constructor limits creation to this assembly.
 */
using MELNOVIK.Model;
using MELNOVIK.ServiceModel.Account;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace MELNOVIK.AppServices
{
    public class MobilePlayerService : ApiServiceClientBase
    {
        internal MobilePlayerService(string baseAddress, HttpClient client) : base(baseAddress, client)
        {
        }

        public async Task<LoginResp> Login(LoginArgs request)
        {
            return await PostFunc<LoginArgs, LoginResp>("/api/player/Login", request);
        }

        /// <summary>
        /// Returns the same LoginResp as Login but sends LoginTokenData instead of LoginArgs.
        /// </summary>
        public async Task<LoginResp> AutoLogin(LoginTokenData request)
        {
            return await PostFunc<LoginTokenData, LoginResp>("/api/player/AutoLogin", request);
        }

        public async Task Logout()
        {
            // Uses the base Post, which sends no body and ignores the response content on success.
            await Post("/api/player/Logout");
        }

        public async Task ChangePassword(ChangePasswordArgs request)
        {
            await PostAction("/api/player/ChangePassword", request);
        }

        /// <summary>
        /// Validation and the reset itself post the same ResetPasswordNedsArgs type to different
        /// paths.
        /// </summary>
        public async Task ValidateResetPasswordNeds(ResetPasswordNedsArgs request)
        {
            await PostAction("/api/player/ValidateResetPasswordNeds", request);
        }

        public async Task ResetPasswordNeds(ResetPasswordNedsArgs request)
        {
            await PostAction("/api/player/ResetPasswordNeds", request);
        }

        public async Task<PlayerPasswordRule> GetPasswordRule()
        {
            return await PostFunc<PlayerPasswordRule>("/api/player/GetPasswordRule");
        }

        public async Task<GetBalanceResp> GetBalance()
        {
            return await PostFunc<GetBalanceResp>("/api/player/GetBalance");
        }

        public async Task<GetContactInfoResp> GetContactInfo()
        {
            return await PostFunc<GetContactInfoResp>("/api/player/GetContactInfo");
        }

        public async Task<GetPendingTicketsResp> GetPendingTickets()
        {
            return await PostFunc<GetPendingTicketsResp>("/api/player/GetPendingTickets");
        }

        public async Task<GetAcctHistSummaryResp> GetAcctHistWeeklySummary(GetAcctHistWeeklySummaryArgs request)
        {
            return await PostFunc<GetAcctHistWeeklySummaryArgs, GetAcctHistSummaryResp>("/api/player/GetAcctHistWeeklySummary", request);
        }

        public async Task<GetAcctHistResp> GetAcctHist(GetAcctHistArgs request)
        {
            return await PostFunc<GetAcctHistArgs, GetAcctHistResp>("/api/player/GetAcctHist", request);
        }

        public async Task<MasterWalletTransferResp> MasterWalletTransfer(MasterWalletTransferArgs request)
        {
            return await PostFunc<MasterWalletTransferArgs, MasterWalletTransferResp>("/api/player/MasterWalletTransfer", request);
        }

        public async Task<AddEmailAddressResp> AddEmailAddress(string emailAddress)
        {
            // The bare string is serialized as a JSON string literal, quotes included, not as an
            // object: a value x goes out as the body "x".
            return await PostFunc<string, AddEmailAddressResp>("/api/player/AddEmailAddress", emailAddress);
        }

        public async Task RemoveEmailAddress(string emailAddress)
        {
            // Sends the same raw-string body as AddEmailAddress, but through PostAction, so no
            // response is read.
            await PostAction("/api/player/RemoveEmailAddress", emailAddress);
        }

        public async Task SendEmailVerification(string emailAddress)
        {
            await PostAction("/api/player/SendEmailVerification", emailAddress);
        }

        public async Task VerifyEmailAddress(VerifyEmailAddressArgs request)
        {
            await PostAction("/api/player/VerifyEmailAddress", request);
        }

        public async Task<IEnumerable<StateProv>> ListCountrySubdivs(string countryCode)
        {
            // The country code goes out as a bare JSON string literal, in the same way as the
            // email methods above.
            return await PostFunc<string, IEnumerable<StateProv>>("/api/player/ListCountrySubdivs", countryCode);
        }

        /// <summary>
        /// Validation and registration are separate calls with separate argument types; this class
        /// does not chain them.
        /// </summary>
        public async Task<ValidateRegistrationResp> ValidateRegistration(ValidateRegistrationArgs request)
        {
            return await PostFunc<ValidateRegistrationArgs, ValidateRegistrationResp>("/api/player/ValidateRegistration", request);
        }

        public async Task<RegisterResp> Register(RegisterArgs request)
        {
            return await PostFunc<RegisterArgs, RegisterResp>("/api/player/Register", request);
        }

        /// <summary>
        /// Sends no argument. The result depends only on the path and on what the shared client
        /// carries.
        /// </summary>
        public async Task<CheckTypeDetails> GetPlayerLastBetCheckTypeInfo()
        {
            return await PostFunc<CheckTypeDetails>("/api/player/GetPlayerLastBetCheckTypeInfo");
        }

        public async Task EmailUpdateForExistingUser(ForceEmailUpdateArgs request)
        {
            await PostAction("/api/player/EmailUpdateForExistingUser", request);
        }

    }
}
