using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.StandIn;
using Xunit;
using static MELNOVIK.Server.Tests.AppClient;

namespace MELNOVIK.Server.Tests
{
    /// <summary>My Account's rules on the stand-in: e-mail codes, the ledger's sums and the wallet transfer's limits.</summary>
    [Collection(ServerCollection.Name)]
    public sealed class AccountRulesTests
    {
        private readonly ServerFixture _fx;
        public AccountRulesTests(ServerFixture fx) { _fx = fx; }

        private static string LastCode(StandInServer s, string to)
            => Regex.Matches(File.ReadAllText(Path.Combine(Path.GetDirectoryName(s.InfoPath), "outbox.txt")), $@"To: {Regex.Escape(to)}\n.*\n.*code is (\d{{6}})")
                .Last().Groups[1].Value;

        [Fact]
        public async Task Only_the_last_mailed_code_verifies_an_address_and_the_login_then_reports_it_verified()
        {
            await using var s = await _fx.Start();
            var (bob, login) = await LoggedIn("bob", "Bob#2024pw");
            Assert.Equal(EmailStatus.Unverified, login.EmailStatus);
            Task Verify(string code) => bob.Player.VerifyEmailAddress(new VerifyEmailAddressArgs { EmailAddress = "bob@example.com", AuthCode = code });

            Assert.Equal(ApiFaultReason.InvalidDeviceAuthorization, await FaultOf(() => Verify("123456"))); // none sent yet
            await bob.Player.SendEmailVerification("bob@example.com");
            var first = LastCode(s, "bob@example.com");
            await bob.Player.SendEmailVerification("bob@example.com");
            var second = LastCode(s, "bob@example.com");
            if (first != second)
                Assert.Equal(ApiFaultReason.InvalidDeviceAuthorization, await FaultOf(() => Verify(first)));
            await Verify(second);

            Assert.Equal(EmailStatus.Verified, (await LoggedIn("bob", "Bob#2024pw")).Resp.EmailStatus);
            Assert.Equal(ApiFaultReason.EmailAlreadyValidated, await FaultOf(() => bob.Player.SendEmailVerification("bob@example.com")));
            Assert.Equal(ApiFaultReason.EmailAddressAlreadyInUse, await FaultOf(() => bob.Player.AddEmailAddress("alice@example.com")));
            Assert.Equal(ApiFaultReason.InvalidEmailDetail, await FaultOf(() => bob.Player.AddEmailAddress("bob at example")));

            await bob.Player.RemoveEmailAddress("bob@example.com");
            Assert.Empty((await bob.Player.GetContactInfo()).EmailAddresses);
            Assert.Equal(EmailStatus.None, (await bob.Player.Login(new LoginArgs { UserName = "bob", Password = "Bob#2024pw" })).EmailStatus);
        }

        [Fact]
        public async Task Weekly_figures_add_up_to_the_rows_and_end_at_the_wallet_and_open_tickets_make_the_pending()
        {
            await using var s = await _fx.Start();
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            var balance = await c.Player.GetBalance();
            var start = DateTime.UtcNow.Date.AddDays(-7 * 8);
            var weeks = (await c.Player.GetAcctHistWeeklySummary(new GetAcctHistWeeklySummaryArgs { Start = start, NumWeeks = 9 })).Summary.ToList();

            decimal End(AcctHistSummaryItem w) => w.BalanceForward + w.TicketsSold + w.TicketsPaid + w.Casino + w.DepWD + w.Tax + w.Adjustments;
            foreach (var (week, next) in weeks.Zip(weeks.Skip(1)))
                Assert.Equal(End(week), next.BalanceForward);
            Assert.Equal(balance.Balance, End(weeks.Last()));

            var rows = 0;
            foreach (var week in weeks)
            {
                var hist = (await c.Player.GetAcctHist(new GetAcctHistArgs { Start = week.Start, End = week.Start.AddDays(7) })).AcctHist.ToList();
                Assert.Equal((TransType.BalanceForward, week.BalanceForward), (hist[0].TransType, hist[0].Balance));
                Assert.Equal(week.TicketsSold, hist.Where(r => r.TransType == TransType.TicketSold).Sum(r => r.TransAmount));
                Assert.Equal(End(week) - week.BalanceForward, hist.Skip(1).Sum(r => r.TransAmount));
                if (hist.Count > 1) Assert.Equal(End(week), hist.Last().Balance);
                rows += hist.Count - 1;
            }
            Assert.True(rows >= 10);

            var tickets = (await c.Player.GetPendingTickets()).Tickets.ToList();
            Assert.Equal(balance.SportsPending, tickets.Sum(t => t.SoldValue));
            Assert.All(tickets, t => Assert.IsType<WagerDetail>(Assert.IsType<Wager>(t.AssociatedObject).Details[0]));
        }

        [Fact]
        public async Task A_transfer_moves_money_both_ways_within_what_the_source_holds_and_adds_a_row()
        {
            await using var s = await _fx.Start();
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            Task<MasterWalletTransferResp> Transfer(decimal amount) => c.Player.MasterWalletTransfer(new MasterWalletTransferArgs { Amount = amount });

            Assert.Equal(ApiFaultReason.InsufficientFunds, await FaultOf(() => Transfer(1000.01m)));
            Assert.Equal(ApiFaultReason.InsufficientFunds, await FaultOf(() => Transfer(-230.01m))); // 20.00 of 250.00 is restricted
            var toBalance = (await Transfer(1000m)).Balance;
            Assert.Equal((1250m, 0m), (toBalance.Balance, toBalance.MasterWalletBalance.Value));
            var toMaster = (await Transfer(-1230m)).Balance;
            Assert.Equal((20m, 1230m), (toMaster.Balance, toMaster.MasterWalletBalance.Value));

            var today = (await c.Player.GetAcctHist(new GetAcctHistArgs { Start = DateTime.UtcNow.AddMinutes(-1), End = DateTime.UtcNow.AddMinutes(1) })).AcctHist.Skip(1).ToList();
            Assert.Equal(new[] { (TransType.AcctDeposit, 1000m, 1250m), (TransType.AcctWithdrawal, -1230m, 20m) },
                today.Select(r => (r.TransType, r.TransAmount, r.Balance)));

            var (bob, _) = await LoggedIn("bob", "Bob#2024pw");
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => bob.Player.MasterWalletTransfer(new MasterWalletTransferArgs { Amount = 10m })));
        }
    }
}
