/*
 * Serves the My Account routes from the in-memory store; every route requires a logged-in player.
 * The e-mail routes add, remove and verify a player's addresses, and each change resets the
 * player's overall e-mail status. A verification code is six digits and lasts ten minutes; no mail
 * is sent: the message goes to the console and is appended to outbox.txt in CertDir. The history
 * routes start with a balance-forward row from BalanceAt, then list ledger rows in the date range,
 * or group them by week and kind. Seed gives three players addresses and builds alice's bet and
 * transfer history. It throws if her open tickets no longer add up to her sports pending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Account;
using Microsoft.AspNetCore.Builder;

namespace MELNOVIK.StandIn
{
    /// <summary>One of a player's e-mail addresses, with the verification code last sent to it.</summary>
    internal sealed class EmailRecord
    {
        public string Address { get; set; }
        public PlayerEmailAddressStatus Status { get; set; }
        public string Code { get; set; }
        public DateTime CodeExpires { get; set; }
    }

    /// <summary>
    /// My Account: contact info and e-mail verification, pending tickets, account history and the
    /// master-wallet transfer. Mail goes to the outbox: the server's console and CertDir/outbox.txt
    /// (beside server-info.json), standing in for the outside mail service.
    /// </summary>
    internal static class Account
    {
        public static void Map(WebApplication app)
        {
            app.Post<NoArgs>("/api/player/GetContactInfo", Need.Player, (c, _) => new GetContactInfoResp
            {
                EmailAddresses = c.Player.Emails.Select(e => new PlayerEmailAddress { EmailAddress = e.Address, Status = e.Status }).ToList(),
            });
            app.Post<string>("/api/player/AddEmailAddress", Need.Player, AddEmailAddress);
            app.Post<string>("/api/player/RemoveEmailAddress", Need.Player, (c, address) =>
            {
                c.Player.Emails.Remove(Email(c.Player, address));
                UpdateEmailStatus(c.Player);
                return null;
            });
            app.Post<string>("/api/player/SendEmailVerification", Need.Player, SendEmailVerification);
            app.Post<VerifyEmailAddressArgs>("/api/player/VerifyEmailAddress", Need.Player, VerifyEmailAddress);
            app.Post<NoArgs>("/api/player/GetPendingTickets", Need.Player, (c, _) => new GetPendingTicketsResp { Tickets = c.Player.OpenTickets.ToList() });
            app.Post<GetAcctHistWeeklySummaryArgs>("/api/player/GetAcctHistWeeklySummary", Need.Player, WeeklySummary);
            app.Post<GetAcctHistArgs>("/api/player/GetAcctHist", Need.Player, (c, a) =>
            {
                var start = a.Required().Start.ToUniversalTime();
                var end = a.End.ToUniversalTime();
                var rows = new List<AcctHistItem> { new AcctHistItem { TransType = TransType.BalanceForward, TransDate = start, Balance = BalanceAt(c.Player, start) } };
                rows.AddRange(c.Player.Ledger.Where(r => r.TransDate >= start && r.TransDate < end));
                return new GetAcctHistResp { AcctHist = rows };
            });
            app.Post<MasterWalletTransferArgs>("/api/player/MasterWalletTransfer", Need.Player, MasterWalletTransfer);
        }

        private static object AddEmailAddress(Call c, string address)
        {
            address = address?.Trim();
            if (!MailAddress.TryCreate(address, out _))
                throw new Fault(ApiFaultReason.InvalidEmailDetail, "The e-mail address is not valid.");
            if (c.Store.Players.Any(p => p.Emails.Any(e => Same(e.Address, address))))
                throw new Fault(ApiFaultReason.EmailAddressAlreadyInUse, "This e-mail address is already in use.");
            c.Player.Emails.Add(new EmailRecord { Address = address, Status = PlayerEmailAddressStatus.Unverified });
            UpdateEmailStatus(c.Player);
            return new AddEmailAddressResp { EmailAddress = address, Status = PlayerEmailAddressStatus.Unverified };
        }

        /// <summary>Each send makes a new code, good for 10 minutes (the one sent before no longer counts), and mails it.</summary>
        private static object SendEmailVerification(Call c, string address)
        {
            var email = Email(c.Player, address);
            if (email.Status == PlayerEmailAddressStatus.Verified)
                throw new Fault(ApiFaultReason.EmailAlreadyValidated, "This e-mail address is already verified.");
            email.Code = RandomNumberGenerator.GetInt32(0, 1_000_000).ToString("D6");
            email.CodeExpires = c.Now.AddMinutes(10); // as the code entry page says
            var mail = $"--- {c.Now:u}\nTo: {email.Address}\nSubject: Verify your e-mail address\n"
                + $"Hello {c.Player.FirstName}, your verification code is {email.Code}.\n";
            Console.Write(mail);
            File.AppendAllText(OutboxPath(c.Options), mail);
            return null;
        }

        public static string OutboxPath(StandInOptions options) => Path.Combine(options.CertDir, "outbox.txt");

        private static object VerifyEmailAddress(Call c, VerifyEmailAddressArgs a)
        {
            var email = Email(c.Player, a.Required().EmailAddress);
            if (c.Store.Players.Any(p => p != c.Player && p.Emails.Any(e => Same(e.Address, email.Address) && e.Status == PlayerEmailAddressStatus.Verified)))
                throw new Fault(ApiFaultReason.AccountAlreadyVerified, "Another account has verified this e-mail address.");
            if (email.Code == null || email.Code != a.AuthCode?.Trim() || email.CodeExpires < c.Now)
                throw new Fault(ApiFaultReason.InvalidDeviceAuthorization, "The authorization code is not correct.");
            email.Status = PlayerEmailAddressStatus.Verified;
            email.Code = null;
            UpdateEmailStatus(c.Player);
            return null;
        }

        private static EmailRecord Email(PlayerRecord p, string address)
            => p.Emails.FirstOrDefault(e => Same(e.Address, address?.Trim()))
               ?? throw Fault.General($"'{address}' is not one of your e-mail addresses.");

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>The status Login reports (the app's banner asks to add or verify an address unless Verified).</summary>
        private static void UpdateEmailStatus(PlayerRecord p)
            => p.EmailStatus = p.Emails.Any(e => e.Status == PlayerEmailAddressStatus.Verified) ? EmailStatus.Verified
                : p.Emails.Count > 0 ? EmailStatus.Unverified : EmailStatus.None;

        /// <summary>The balance before the first row at or after when.</summary>
        public static decimal BalanceAt(PlayerRecord p, DateTime when)
        {
            var before = p.Ledger.LastOrDefault(r => r.TransDate < when);
            if (before != null) return before.Balance;
            var first = p.Ledger.FirstOrDefault();
            return first != null ? first.Balance - first.TransAmount : p.Wallet.Balance;
        }

        /// <summary>NumWeeks weeks from Start: each week's balance forward and its rows' signed totals by kind.</summary>
        private static object WeeklySummary(Call c, GetAcctHistWeeklySummaryArgs a)
        {
            if (a.Required().NumWeeks is < 1 or > 104)
                throw Fault.General("NumWeeks must be 1 to 104.");
            var start = a.Start.ToUniversalTime();
            return new GetAcctHistSummaryResp
            {
                Summary = Enumerable.Range(0, a.NumWeeks).Select(i =>
                {
                    var from = start.AddDays(7 * i);
                    var week = new AcctHistSummaryItem { Start = from, BalanceForward = BalanceAt(c.Player, from) };
                    foreach (var r in c.Player.Ledger.Where(r => r.TransDate >= from && r.TransDate < from.AddDays(7)))
                    {
                        switch (r.TransType)
                        {
                            case TransType.TicketSold: week.TicketsSold += r.TransAmount; break;
                            case TransType.TicketCashed: case TransType.TicketCanceled: case TransType.BetScored: case TransType.BetUnscored:
                                week.TicketsPaid += r.TransAmount; break;
                            case TransType.Casino: week.Casino += r.TransAmount; break;
                            case TransType.AcctDeposit: case TransType.AcctWithdrawal: case TransType.CashIn: case TransType.CashOut:
                                week.DepWD += r.TransAmount; break;
                            case TransType.TaxCollected: case TransType.TaxRefunded: week.Tax += r.TransAmount; break;
                            default: week.Adjustments += r.TransAmount; break;
                        }
                    }
                    return week;
                }).ToList(),
            };
        }

        /// <summary>A positive amount moves money from the master wallet into the balance, a negative one back.</summary>
        private static object MasterWalletTransfer(Call c, MasterWalletTransferArgs a)
        {
            var p = c.Player;
            if (p.Wallet.MasterWallet is not decimal master)
                throw Fault.General("This account has no master wallet.");
            var amount = a.Required().Amount;
            if (amount == 0)
                throw Fault.General("The amount must not be zero.");
            // Restricted money stays in the balance.
            if (amount > master || -amount > p.Wallet.Balance - p.Wallet.Restricted)
                throw new Fault(ApiFaultReason.InsufficientFunds, "The wallet does not hold that amount.");
            p.Wallet.MasterWallet = master - amount;
            c.Store.Post(p, amount > 0 ? TransType.AcctDeposit : TransType.AcctWithdrawal, amount, c.Now,
                amount > 0 ? "Transfer from the master wallet" : "Transfer to the master wallet");
            return new MasterWalletTransferResp { Balance = Store.Balance(p) };
        }

        // ---------------------------------------------------------------------------------------
        // Seeded: the players' e-mail addresses, and alice's bets and history. Her history is
        // posted in date order from the balance that makes it end at her wallet's balance; the
        // two open tickets make her sports pending.
        // ---------------------------------------------------------------------------------------
        public static void Seed(Store store)
        {
            foreach (var (user, address, status) in new[] {
                ("alice", "alice@example.com", PlayerEmailAddressStatus.Verified),
                ("bob", "bob@example.com", PlayerEmailAddressStatus.Unverified),
                ("carol", "carol@example.com", PlayerEmailAddressStatus.Verified) })
            {
                var p = store.FindPlayer(user);
                p.Emails.Add(new EmailRecord { Address = address, Status = status });
                UpdateEmailStatus(p);
            }

            var alice = store.FindPlayer("alice");
            var day = DateTime.UtcNow.Date;
            var plan = new (int DaysAgo, int Hour, TransType Type, decimal Amount, Wager Bet, decimal Payout)[]
            {
                (40, 15, TransType.AcctDeposit, 300m, null, 0),
                (38, 19, TransType.TicketSold, -50m, Bet(WagerType.Straight, 50m, 50m, Leg(7001, Sport.NBA, "NBA", -37, "Denver Nuggets", "Phoenix Suns", "Denver Nuggets", "+100", GamePlay.VML)), 100m),
                (30, 12, TransType.TicketSold, -20m, Bet(WagerType.Parlay, 20m, 52.89m,
                    Leg(7002, Sport.NFL, "NFL", -29, "Chicago Bears", "Green Bay Packers", "Green Bay Packers", "-6.5 -110", GamePlay.HSpread),
                    Leg(7003, Sport.NFL, "NFL", -29, "Miami Dolphins", "Buffalo Bills", "Dolphins/Bills Over", "44.5 -110", GamePlay.Over)), 0m),
                (24, 10, TransType.AcctWithdrawal, -125m, null, 0),
                (17, 20, TransType.TicketSold, -30m, Bet(WagerType.Straight, 30m, 30m, Leg(7004, Sport.NHL, "NHL", -16, "Boston Bruins", "Toronto Maple Leafs", "Toronto Maple Leafs", "+100", GamePlay.HML)), 60m),
                (10, 9, TransType.AcctDeposit, 50m, null, 0),
                (3, 18, TransType.TicketSold, -25m, Bet(WagerType.Straight, 25m, 22.73m, Leg(7005, Sport.NFL, "NFL", 2, "Dallas Cowboys", "Philadelphia Eagles", "Philadelphia Eagles", "-3.5 -110", GamePlay.HSpread)), -1),
                (2, 21, TransType.TicketSold, -10m, Bet(WagerType.Parlay, 10m, 26.45m,
                    Leg(7006, Sport.NBA, "NBA", 1, "New York Knicks", "Boston Celtics", "Boston Celtics", "-4.5 -110", GamePlay.HSpread),
                    Leg(7007, Sport.NHL, "NHL", 3, "New York Rangers", "New Jersey Devils", "Rangers/Devils Over", "6 -110", GamePlay.Over)), -1),
            };
            var pending = alice.Wallet.SportsPending;
            alice.Wallet.SportsPending = 0;
            alice.Wallet.Balance -= plan.Sum(r => r.Amount + Math.Max(r.Payout, 0));
            foreach (var r in plan)
            {
                var when = day.AddDays(-r.DaysAgo).AddHours(r.Hour);
                if (r.Bet == null)
                {
                    store.Post(alice, r.Type, r.Amount, when, r.Amount > 0 ? "Deposit" : "Withdrawal");
                    continue;
                }
                var ticket = store.Sell(alice, TicketType.Sports, TicketSubType.Sports, -r.Amount, r.Bet, when);
                r.Bet.TicketNumber = ticket.TicketNumber;
                if (r.Payout < 0) continue; // still open
                // Settled two days later: a win pays stake and winnings, a loss pays nothing.
                alice.OpenTickets.Remove(ticket);
                alice.Wallet.SportsPending -= ticket.SoldValue;
                r.Bet.Result = r.Payout > 0 ? WagerResult.Win : WagerResult.Lose;
                r.Bet.Details.ForEach(d => d.Result = r.Bet.Result);
                store.Post(alice, TransType.BetScored, r.Payout, when.AddDays(2), "Ticket settled", ticket);
            }
            if (alice.Wallet.SportsPending != pending)
                throw new InvalidOperationException("alice's open tickets do not add up to her sports pending.");
        }

        private static Wager Bet(WagerType type, decimal stake, decimal win, params WagerDetail[] legs) => new Wager
        {
            WagerType = type, CurrCode = Store.Usd.CurrCode, BetAmount = stake, RiskAmount = stake, WinAmount = win,
            NumberOfBets = 1, Result = WagerResult.Pending, Details = legs.Cast<WagerDetailBase>().ToList(),
            Desc = type == WagerType.Parlay ? $"{legs.Length} Team Parlay" : "Straight",
            CompleteDesc = type == WagerType.Parlay ? $"{legs.Length} Team Parlay, risk {stake:0.00} to win {win:0.00}" : $"Straight, risk {stake:0.00} to win {win:0.00}",
        };

        private static WagerDetail Leg(int gameId, Sport sport, string league, int daysFromNow, string visitor, string home, string team, string line, GamePlay play)
        {
            var parts = line.Split(' ');
            return new WagerDetail
            {
                GameId = gameId, Sport = sport, LeagueDesc = league,
                GameDateTime = DateTime.UtcNow.Date.AddDays(daysFromNow).AddHours(23), VTeam = visitor, HTeam = home,
                Desc = $"{visitor} at {home}", CompleteDesc = $"{visitor} at {home}: {team} {line}",
                Team = team, Line = line, Play = play, Period = Period.Game, Result = WagerResult.Pending,
                Points = parts.Length > 1 ? float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture) : null,
                Odds = int.Parse(parts[^1], System.Globalization.CultureInfo.InvariantCulture),
            };
        }
    }
}
