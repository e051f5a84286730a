using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.StandIn;
using Xunit;
using static MELNOVIK.Server.Tests.AppClient;

namespace MELNOVIK.Server.Tests
{
    /// <summary>The cashier's rules (alice: balance 250.00, 230.00 withdrawable), through the app's 027 cashier
    /// client; the processors' pages are posted as the web view posts them.</summary>
    [Collection(ServerCollection.Name)]
    public sealed class CashierRulesTests
    {
        private readonly ServerFixture _fx;
        public CashierRulesTests(ServerFixture fx) { _fx = fx; }

        private static async Task<(AppClient Client, MobileCashierService Cashier)> Alice()
        {
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            return (c, c.CreateMobileCashierService());
        }

        /// <summary>Posts a processor's form; the address it sends the web view on to.</summary>
        private static async Task<string> Post(StandInServer s, string path, params (string, string)[] fields)
        {
            using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var form = new Dictionary<string, string>();
            foreach (var (k, v) in fields) form[k] = v;
            var resp = await http.PostAsync(s.Url + path, new FormUrlEncodedContent(form));
            return resp.Headers.Location?.OriginalString ?? await resp.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task A_card_payment_is_declined_unpaid_approved_once_paid_and_read_only_by_its_player()
        {
            await using var s = await _fx.Start();
            var (c, cashier) = await Alice();
            Assert.Equal(ApiFaultReason.DepositUnderPlayerChannelMin, await FaultOf(() => cashier.GetPXPRedirectData(new PXPRedirectRequest { DepositAmount = 5 })));
            Assert.Equal(ApiFaultReason.DepositOverPlayerChannelMax, await FaultOf(() => cashier.GetPXPRedirectData(new PXPRedirectRequest { DepositAmount = 501 })));

            var unpaid = await cashier.GetPXPRedirectData(new PXPRedirectRequest { DepositAmount = 50 });
            Assert.Equal($"https://localhost:{new Uri(s.Url).Port}/error?tptcId={unpaid.TptcId}", await Post(s, "/processor/card/pay", ("requestData", unpaid.RedirectValue)));
            var declined = await cashier.GetPXPTptcTransStatus(new GetPXPTptcStatusRequest { TptcId = unpaid.TptcId });
            Assert.Equal(TptcTransStatus.PmtIsoError, declined.Status);
            Assert.Equal(250m, declined.Balance.Balance);

            var paid = await cashier.GetPXPRedirectData(new PXPRedirectRequest { PaymentMethod = PXPPaymentMethod.MasterCard, DepositAmount = 50 });
            Assert.Equal(1, s.SetPaid("alice"));
            Assert.EndsWith($"/success?tptcId={paid.TptcId}", await Post(s, "/processor/card/pay", ("requestData", paid.RedirectValue)));
            // A second submit of the same page charges nothing more.
            await Post(s, "/processor/card/pay", ("requestData", paid.RedirectValue));
            var approved = await cashier.GetPXPTptcTransStatus(new GetPXPTptcStatusRequest { TptcId = paid.TptcId });
            Assert.Equal(TptcTransStatus.Approved, approved.Status);
            Assert.Equal(300m, (await c.Player.GetBalance()).Balance);
            // alice deposited before (her seeded history); bob's first paid deposit is his first.
            Assert.False(await cashier.CheckForOnlineFirstDeposit());
            var (bob, _) = await LoggedIn("bob", "Bob#2024pw");
            var first = await bob.CreateMobileCashierService().GetPXPRedirectData(new PXPRedirectRequest { DepositAmount = 50 });
            Assert.Equal(1, s.SetPaid("bob"));
            await Post(s, "/processor/card/pay", ("requestData", first.RedirectValue));
            Assert.True(await bob.CreateMobileCashierService().CheckForOnlineFirstDeposit());
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => bob.CreateMobileCashierService().GetPXPTptcTransStatus(new GetPXPTptcStatusRequest { TptcId = paid.TptcId })));
        }

        [Fact]
        public async Task PayPal_completes_only_a_paid_payment_returned_with_its_token()
        {
            await using var s = await _fx.Start();
            var (c, cashier) = await Alice();
            async Task<string> PayNow(PayPalRedirectResponse r) => new Uri(await Post(s, new Uri(r.RedirectUrl).AbsolutePath + "/pay")).Query.TrimStart('?');

            var cancelled = await cashier.PayPalDepositRedirect(new PayPalDepositRedirectArgs { Amount = 50 });
            var token = cancelled.RedirectUrl[(cancelled.RedirectUrl.LastIndexOf('/') + 1)..];
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.PayPalDeposit(new PayPalDepositArgs { TptcId = cancelled.TptcId, QueryString = "token=forged&PayerID=x" })));
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.PayPalDeposit(new PayPalDepositArgs { TptcId = cancelled.TptcId, QueryString = $"token={token}&cancel=1" })));

            var unpaid = await cashier.PayPalDepositRedirect(new PayPalDepositRedirectArgs { Amount = 50 });
            var query = await PayNow(unpaid);
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.PayPalDeposit(new PayPalDepositArgs { TptcId = unpaid.TptcId, QueryString = query })));

            var paid = await cashier.PayPalDepositRedirect(new PayPalDepositRedirectArgs { Amount = 50 });
            Assert.Equal(1, s.SetPaid("alice"));
            query = await PayNow(paid);
            Assert.Equal(300m, (await cashier.PayPalDeposit(new PayPalDepositArgs { TptcId = paid.TptcId, QueryString = query })).NewAccountBalance.Balance);
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.PayPalDeposit(new PayPalDepositArgs { TptcId = paid.TptcId, QueryString = query })));
            Assert.Equal(300m, (await c.Player.GetBalance()).Balance);
        }

        [Fact]
        public async Task Withdrawals_keep_to_the_limits_the_withdrawable_balance_and_the_linked_account()
        {
            await using var s = await _fx.Start();
            var (c, cashier) = await Alice();
            var paypal = await cashier.PaypalPlayerInfo();
            PaypalWithdrawalForm Form(decimal amount, PaypalAccountInfo account = null) => new PaypalWithdrawalForm { Amount = amount, AccountInfo = account ?? paypal };
            Assert.Equal(ApiFaultReason.WithdrawalUnderPlayerChannelMin, await FaultOf(() => cashier.PaypalWithdraw(Form(5))));
            Assert.Equal(ApiFaultReason.InsufficientFunds, await FaultOf(() => cashier.PaypalWithdraw(Form(231))));
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.PaypalWithdraw(Form(20, new PaypalAccountInfo { EmailAddress = "someone@example.com" }))));

            var resp = await cashier.PaypalWithdraw(Form(20));
            Assert.Equal(TptcTransStatus.Success, resp.WithdrawStatus);
            Assert.Equal(230m, resp.NewAccountBalance.Balance);
            Assert.Equal(210m, resp.NewAccountBalance.WithdrawableBalance);

            var (bob, _) = await LoggedIn("bob", "Bob#2024pw");
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => bob.CreateMobileCashierService().PaypalPlayerInfo()));
        }

        [Fact]
        public async Task VIP_Preferred_takes_valid_bank_accounts_only_and_credits_a_deposit_when_it_is_paid()
        {
            await using var s = await _fx.Start();
            var (c, cashier) = await Alice();
            VIPPreferredEnrollmentForm Enrolment(string routing) => new VIPPreferredEnrollmentForm { IDNumber = "D1234567", IDState = "NJ", CheckRoutingNumber = routing, CheckAccountNumber = "123456789" };
            Assert.Equal(VIPPreferredEnrollStatus.EnrollmentDeclined, (await cashier.EnrollVIPPreferred(Enrolment("021000022"))).EnrollStatus);
            var enrolled = await cashier.EnrollVIPPreferred(Enrolment("021000021"));
            Assert.Equal(VIPPreferredEnrollStatus.Enrolled, enrolled.EnrollStatus);
            var account = Assert.Single(enrolled.BankAccounts);

            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.RegisterVIPPreferredBankAccount(new VIPPreferredAccountInfo { CheckRoutingNumber = "021000021", CheckAccountNumber = "123456789" })));
            foreach (var number in new[] { "1111", "2222", "3333" })
                await cashier.RegisterVIPPreferredBankAccount(new VIPPreferredAccountInfo { CheckRoutingNumber = "011000015", CheckAccountNumber = number });
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.RegisterVIPPreferredBankAccount(new VIPPreferredAccountInfo { CheckRoutingNumber = "011000015", CheckAccountNumber = "4444" })));
            Assert.Equal(4, (await cashier.GetVIPPreferredInfo()).BankAccounts.Count);

            Assert.Null(await cashier.VIPPreferredDeposit(new VIPPreferredDepositForm { Amount = 50, AccountInfo = account }));
            Assert.Equal(250m, (await c.Player.GetBalance()).Balance);
            Assert.Equal(1, s.SetPaid("alice"));
            Assert.Equal(300m, (await c.Player.GetBalance()).Balance);

            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.VIPPreferredWithdraw(new VIPPreferredWithdrawalForm { Amount = 40, AccountInfo = new VIPPreferredAccountInfo { VIPPreferredAccountNumber = "unknown" } })));
            Assert.Equal(260m, (await cashier.VIPPreferredWithdraw(new VIPPreferredWithdrawalForm { Amount = 40, AccountInfo = account })).NewAccountBalance.Balance);
        }

        [Fact]
        public async Task Play_plus_is_funded_only_when_paid_and_a_deposit_needs_the_SSN_and_the_Play_plus_balance()
        {
            await using var s = await _fx.Start();
            var (c, cashier) = await Alice();
            // The Play+ form as the app posts it, after SightlinePreEnrollmentFunding; paid: the test pays it first.
            async Task<string> Submit(string path, bool paid = false, params (string, string)[] extra)
            {
                var pre = await cashier.SightlinePreEnrollmentFunding();
                if (paid)
                    Assert.Equal(1, s.SetPaid("alice"));
                return await Post(s, path, new[] { ("EnrollmentToken", pre.FormFields["EnrollmentToken"]), ("ReturnURL", "melnovik://done") }.Concat(extra).ToArray());
            }
            Assert.Equal("melnovik://done", await Submit("/processor/playplus/join"));
            Assert.Equal(SightlineEnrollmentStatus.Enrolled, (await cashier.GetSightlineDepositInfo()).SightlineInfo.EnrollmentStatus);

            Assert.Contains("declined", await Submit("/processor/playplus/fund", false, ("Amount", "100")));
            Assert.Equal(0m, (await cashier.GetSightlineDepositInfo()).SightlineInfo.Balance);
            Assert.Equal("melnovik://done", await Submit("/processor/playplus/fund", true, ("Amount", "100")));
            Assert.Equal(100m, (await cashier.GetSightlineDepositInfo()).SightlineInfo.Balance);

            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => cashier.SightlineDeposit(new SightlineDepositArgs { DepositAmount = 60, SsnLast4 = "1234" })));
            Assert.Equal(ApiFaultReason.InsufficientFunds, await FaultOf(() => cashier.SightlineDeposit(new SightlineDepositArgs { DepositAmount = 150, SsnLast4 = "6789" })));
            Assert.Equal(310m, (await cashier.SightlineDeposit(new SightlineDepositArgs { DepositAmount = 60, SsnLast4 = "6789" })).NewAccountBalance.Balance);
            await cashier.SightlineWithdrawal(new SightlineWithdrawalArgs { WithdrawalAmount = 30 });
            Assert.Equal(70m, (await cashier.GetSightlineWithdrawalInfo()).SightlineInfo.Balance);

            var (bob, _) = await LoggedIn("bob", "Bob#2024pw");
            Assert.Equal(SightlineEnrollFundAccountStatus.MissingVerifiedEmailAddress, (await bob.CreateMobileCashierService().SightlinePreEnrollmentFunding()).EnrollFundStatus);
        }
    }
}
