// The cashier (/api/cashier/*) and the payment processors' stand-in pages (/processor/...). The processors (the
// card gateway's hosted page, PayPal, PayNearMe's invoice, the Play+ form that enrols and funds) are billing services
// and are not rebuilt: each is a plain page that returns to the URL the app watches, and every payment through them
// answers unpaid (a card or Play+ funding is declined, PayPal is not completed, PayNearMe and VIP Preferred stay
// pending). Only a test's own call, Billing.SetPaid, makes a player's pending payments paid. Withdrawals, enrolments
// and bank accounts are the operator's own records and work from the wallet; Play+ also holds what is withdrawn to it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Web;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Cashier;
using MELNOVIK.ServiceModel.Cashier;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace MELNOVIK.StandIn
{
    /// <summary>A player's cashier records.</summary>
    internal sealed class CashierRecord
    {
        public string SsnLast4 { get; set; }
        public string PaypalEmail { get; set; }
        public bool PlayPlusEnrolled { get; set; }
        public decimal PlayPlusBalance { get; set; }
        public bool VipEnrolled { get; set; }
        public Dictionary<string, string> VipEnrollmentFields { get; } = new Dictionary<string, string>();
        public List<VIPPreferredAccountInfo> VipAccounts { get; } = new List<VIPPreferredAccountInfo>();
    }

    /// <summary>A payment through a processor (for Play+, its form: an enrolment or a funding); Token names it on the
    /// processor's pages.</summary>
    internal sealed class Payment
    {
        public long Id { get; set; }
        public string Token { get; set; }
        public PlayerRecord Player { get; set; }
        public ThirdPartyPaymentMethod Method { get; set; }
        public decimal Amount { get; set; }
        public TptcTransStatus Status { get; set; } = TptcTransStatus.Pending;
        public bool Paid { get; set; }
    }

    /// <summary>What a test may do that nothing else can: make payments paid.</summary>
    public static class Billing
    {
        /// <summary>
        /// The player's pending payments are paid, as their bank or the store would pay them: a card, PayPal or Play+
        /// funding payment then completes when the player submits the processor's page; a PayNearMe invoice or a VIP
        /// Preferred deposit is credited now. Returns how many payments were set paid.
        /// </summary>
        public static int SetPaid(this StandInServer server, string userName)
        {
            var store = server.Store;
            lock (store)
            {
                var pending = store.Payments.Where(p => p.Player.UserName == userName && p.Status == TptcTransStatus.Pending).ToList();
                foreach (var p in pending)
                {
                    p.Paid = true;
                    if (p.Method is ThirdPartyPaymentMethod.PayNearMe or ThirdPartyPaymentMethod.VIPPreferred)
                        Cashier.Credit(store, p, DateTime.UtcNow);
                }
                return pending.Count;
            }
        }
    }

    internal static class Cashier
    {
        /// <summary>Limits (minimum, maximum) of VIP Preferred and Play+ transfers; those of the card, PayPal and
        /// PayNearMe are the config keys the app reads (MobilePXPCard.MinDeposit, ...).</summary>
        private static readonly Dictionary<ThirdPartyPaymentMethod, (decimal Min, decimal Max)> Limits = new()
        {
            [ThirdPartyPaymentMethod.VIPPreferred] = (10, 1000),
            [ThirdPartyPaymentMethod.PlayPlus] = (10, 2500),
        };

        /// <summary>What VIP Preferred lets a bank account move at once.</summary>
        private const decimal VipAccountLimit = 1000;

        /// <summary>The host the app watches for the processors' returns: this server under its other name.</summary>
        public static string ReturnUrl(Store store) => new UriBuilder(store.BaseUrl) { Host = "localhost" }.Uri.ToString().TrimEnd('/');

        private static (decimal Min, decimal Max) LimitsOf(Call c, ThirdPartyPaymentMethod method, bool withdrawal = false)
        {
            var prefix = method switch
            {
                ThirdPartyPaymentMethod.Visa or ThirdPartyPaymentMethod.Mastercard => "MobilePXPCard",
                ThirdPartyPaymentMethod.PayPal => "MobilePayPal",
                ThirdPartyPaymentMethod.PayNearMe => "MobilePayNearMe",
                _ => null,
            };
            if (prefix == null)
                return Limits[method];
            var settings = c.Store.ConfigSettings();
            var kind = withdrawal ? "Withdraw" : "Deposit";
            return (decimal.Parse(settings[$"{prefix}.Min{kind}"], CultureInfo.InvariantCulture), decimal.Parse(settings[$"{prefix}.Max{kind}"], CultureInfo.InvariantCulture));
        }

        /// <summary>alice: SSN ending 6789 (Play+ asks for it), a PayPal account linked by an earlier PayPal deposit.</summary>
        public static void Seed(Store store)
        {
            var alice = store.Players.First(p => p.UserName == "alice").Cashier;
            alice.SsnLast4 = "6789";
            alice.PaypalEmail = "alice.archer@example.com";
        }

        public static void Map(WebApplication app)
        {
            app.Post<NoArgs>("/api/cashier/GetDepositOptions", Need.Player, (c, _) => new GetDepositOptionsResp
            {
                IsSightlineEnabled = true, IsPXPVisaCardEnabled = true, IsPXPMasterCardEnabled = true,
                IsPXPVIPPreferredEnabled = true, IsPXPPaypalEnabled = true, IsPayNearMeEnabled = true,
            });
            app.Post<NoArgs>("/api/cashier/GetWithdrawalOptions", Need.Player, (c, _) => new GetWithdrawalOptionsResp
            {
                IsSightlineEnabled = true, IsPXPVIPPreferredEnabled = true, IsPXPPaypalEnabled = true,
            });
            // True when the player's only completed deposit is the one just made.
            app.Post<NoArgs>("/api/cashier/CheckForOnlineFirstDeposit", Need.Player, (c, _) =>
                c.Player.Ledger.Count(r => r.TransType == TransType.AcctDeposit) == 1);

            // Card: the hosted page is posted requestData; it returns to SuccessUrl's host /success, /error or /return.
            app.Post<PXPRedirectRequest>("/api/cashier/GetPXPRedirectData", Need.Player, (c, a) =>
            {
                var p = NewPayment(c, a.Required().PaymentMethod == PXPPaymentMethod.MasterCard
                    ? ThirdPartyPaymentMethod.Mastercard : ThirdPartyPaymentMethod.Visa, a.DepositAmount);
                return new PXPRedirectDataResponse { RedirectUrl = c.Store.BaseUrl + "/processor/card", RedirectValue = p.Token, TptcId = p.Id };
            });
            app.Post<GetPXPTptcStatusRequest>("/api/cashier/GetPXPTptcStatus", Need.Player, (c, a) =>
            {
                var p = PaymentOf(c, a.Required().TptcId, ThirdPartyPaymentMethod.Visa, ThirdPartyPaymentMethod.Mastercard);
                return new GetPXPTptcResponse
                {
                    Tptcid = p.Id, Status = p.Status, Balance = Store.Balance(c.Player),
                    ISOFriendlyMessage = p.Status == TptcTransStatus.Approved ? $"Approved: {p.Amount.ToString(Store.Usd.Format)} was added to your account." : null,
                };
            });

            // PayPal: its page returns to NotificationUrl with a query that PayPalDeposit completes.
            app.Post<PayPalDepositRedirectArgs>("/api/cashier/PayPalDepositRedirect", Need.Player, (c, a) =>
            {
                var p = NewPayment(c, ThirdPartyPaymentMethod.PayPal, a.Required().Amount);
                return new PayPalRedirectResponse
                {
                    RedirectUrl = $"{c.Store.BaseUrl}/processor/paypal/{p.Token}", NotificationUrl = ReturnUrl(c.Store) + "/paypal", TptcId = p.Id,
                };
            });
            app.Post<PayPalDepositArgs>("/api/cashier/PayPalDeposit", Need.Player, (c, a) =>
            {
                var p = PaymentOf(c, a.Required().TptcId, ThirdPartyPaymentMethod.PayPal);
                var query = HttpUtility.ParseQueryString(a.QueryString ?? "");
                if (p.Status != TptcTransStatus.Pending || query["token"] != p.Token)
                    throw Fault.General("This PayPal payment cannot be completed.");
                if (query["cancel"] != null || !p.Paid)
                {
                    p.Status = TptcTransStatus.Cancelled;
                    throw Fault.General("The PayPal payment was not completed.");
                }
                Credit(c.Store, p, c.Now);
                c.Player.Cashier.PaypalEmail ??= c.Player.UserName + "@example.com";
                return new DepositResp { Amount = p.Amount, NewAccountBalance = Store.Balance(c.Player), ProcessorData = new Dictionary<string, object>() };
            });
            app.Post<NoArgs>("/api/cashier/PaypalPlayerInfo", Need.Player, (c, _) =>
            {
                var email = c.Player.Cashier.PaypalEmail ?? throw Fault.General("No PayPal account is linked to your account: make a PayPal deposit first.");
                return new PaypalAccountInfo
                {
                    PaypalPlayerId = "PP-" + c.Player.AcctNum, EmailAddress = email, PaymentAccountId = email,
                    AvailableAmount = Store.Balance(c.Player).WithdrawableBalance, UserId = c.Player.UserName,
                };
            });
            app.Post<PaypalWithdrawalForm>("/api/cashier/PaypalWithdraw", Need.Player, (c, a) =>
            {
                if (c.Player.Cashier.PaypalEmail == null || a.Required().AccountInfo?.EmailAddress != c.Player.Cashier.PaypalEmail)
                    throw Fault.General("The PayPal account is not the one linked to your account.");
                Withdraw(c, ThirdPartyPaymentMethod.PayPal, a.Amount, "PayPal withdrawal");
                return new PayPalWithdrawalInitResp { Amount = a.Amount, NewAccountBalance = Store.Balance(c.Player), WithdrawStatus = TptcTransStatus.Success };
            });

            // PayNearMe: an invoice paid in cash at a store; its page links back to NotificationUrl.
            app.Post<PayNearMeDepositRedirectArgs>("/api/cashier/PayNearMeDepositRedirect", Need.Player, (c, a) =>
            {
                var p = NewPayment(c, ThirdPartyPaymentMethod.PayNearMe, a.Required().Amount);
                return new PayNearMeRedirectResponse
                {
                    RedirectUrl = $"{c.Store.BaseUrl}/processor/paynearme/{p.Token}", NotificationUrl = $"{ReturnUrl(c.Store)}/paynearme?order={p.Id}",
                };
            });

            // Play+ (Sightline): enrolment through its form, then transfers between Play+ and the wallet.
            app.Post<NoArgs>("/api/cashier/GetSightlineDepositInfo", Need.Player, (c, _) => SightlineDepositInfo(c));
            app.Post<NoArgs>("/api/cashier/GetSightlineWithdrawalInfo", Need.Player, (c, _) => SightlineWithdrawalInfo(c));
            app.Post<NoArgs>("/api/cashier/SightlinePreEnrollmentFunding", Need.Player, (c, _) =>
            {
                var status = EnrollFundStatus(c.Player);
                if (status != SightlineEnrollFundAccountStatus.Ok)
                    return new SightlinePreEnrollmentResp { EnrollFundStatus = status };
                var p = AddPayment(c.Store, c.Player, ThirdPartyPaymentMethod.PlayPlus, 0);
                return new SightlinePreEnrollmentResp
                {
                    EnrollFundStatus = status, TptcId = p.Id,
                    FormFields = new Dictionary<string, string>
                    {
                        ["EnrollmentToken"] = p.Token, ["FirstName"] = c.Player.FirstName, ["LastName"] = c.Player.LastName, ["AccountNumber"] = c.Player.AcctNum,
                    },
                };
            });
            app.Post<SightlinePostEnrollmentFundingArgs>("/api/cashier/SightlinePostEnrollmentFunding", Need.Player, (c, a) =>
            {
                PaymentOf(c, a.Required().TptcId, ThirdPartyPaymentMethod.PlayPlus);
                return new SightlinePostEnrollmentFundingResp { DepositInfo = SightlineDepositInfo(c), WithdrawalInfo = SightlineWithdrawalInfo(c) };
            });
            app.Post<SightlineDepositArgs>("/api/cashier/SightlineDeposit", Need.Player, (c, a) =>
            {
                var cashier = c.Player.Cashier;
                if (!cashier.PlayPlusEnrolled)
                    throw Fault.General("You have not yet enrolled in Play+.").With("GetSightlineDepositInfoResp", SightlineDepositInfo(c));
                if (a.Required().SsnLast4 == null || a.SsnLast4 != cashier.SsnLast4)
                    throw Fault.General("The last four digits of your SSN do not match our records.");
                CheckDepositLimits(c, ThirdPartyPaymentMethod.PlayPlus, a.DepositAmount);
                if (a.DepositAmount > cashier.PlayPlusBalance)
                    throw new Fault(ApiFaultReason.InsufficientFunds, "Your Play+ balance is lower than the deposit.");
                cashier.PlayPlusBalance -= a.DepositAmount;
                c.Store.Post(c.Player, TransType.AcctDeposit, a.DepositAmount, c.Now, "Play+ deposit");
                return new DepositResp
                {
                    Amount = a.DepositAmount, NewAccountBalance = Store.Balance(c.Player),
                    ProcessorData = new Dictionary<string, object> { ["GetSightlineDepositInfoResp"] = SightlineDepositInfo(c) },
                };
            });
            app.Post<SightlineWithdrawalArgs>("/api/cashier/SightlineWithdrawal", Need.Player, (c, a) =>
            {
                if (!c.Player.Cashier.PlayPlusEnrolled)
                    throw Fault.General("You have not yet enrolled in Play+.").With("GetSightlineWithdrawalInfoResp", SightlineWithdrawalInfo(c));
                Withdraw(c, ThirdPartyPaymentMethod.PlayPlus, a.Required().WithdrawalAmount, "Play+ withdrawal");
                c.Player.Cashier.PlayPlusBalance += a.WithdrawalAmount;
                return new WithdrawalResp
                {
                    Amount = a.WithdrawalAmount, NewAccountBalance = Store.Balance(c.Player), WithdrawStatus = TptcTransStatus.Success,
                    ProcessorData = new Dictionary<string, object> { ["GetSightlineWithdrawalInfoResp"] = SightlineWithdrawalInfo(c) },
                };
            });

            // VIP Preferred: enrolment with a driving licence and a checking account, more accounts, ACH transfers.
            app.Post<NoArgs>("/api/cashier/GetVIPPreferredInfo", Need.Player, (c, _) => VipInfo(c.Player));
            app.Post<VIPPreferredEnrollmentForm>("/api/cashier/EnrollVIPPreferred", Need.Player, (c, a) =>
            {
                var cashier = c.Player.Cashier;
                cashier.VipEnrollmentFields["DL"] = a.Required().IDNumber;
                cashier.VipEnrollmentFields["IDState"] = a.IDState;
                if (string.IsNullOrWhiteSpace(a.IDNumber) || !a.IDNumber.All(char.IsLetterOrDigit)
                    || !Store.CountrySubdivs["US"].Any(s => s.SubDivCode == a.IDState) || !IsBankAccount(a.CheckRoutingNumber, a.CheckAccountNumber))
                    return VipInfo(c.Player, VIPPreferredEnrollStatus.EnrollmentDeclined, "The enrolment was declined: check the licence, its state and the bank account.");
                if (!cashier.VipEnrolled)
                {
                    cashier.VipEnrolled = true;
                    AddVipAccount(c.Player, a.CheckRoutingNumber, a.CheckAccountNumber);
                }
                return VipInfo(c.Player);
            });
            app.Post<VIPPreferredAccountInfo>("/api/cashier/RegisterVIPPreferredBankAccount", Need.Player, (c, a) =>
            {
                var cashier = c.Player.Cashier;
                if (!cashier.VipEnrolled)
                    throw Fault.General("You are not enrolled in VIP Preferred.");
                if (!IsBankAccount(a.Required().CheckRoutingNumber, a.CheckAccountNumber))
                    throw Fault.General("The routing number or the account number is not valid.");
                if (cashier.VipAccounts.Any(v => v.CheckRoutingNumber == a.CheckRoutingNumber && v.CheckAccountNumber == a.CheckAccountNumber))
                    throw Fault.General("This bank account is already registered.");
                if (cashier.VipAccounts.Count >= 4)
                    throw Fault.General("You can have at most 4 bank accounts with VIP Preferred.");
                AddVipAccount(c.Player, a.CheckRoutingNumber, a.CheckAccountNumber);
                return null;
            });
            // An ACH debit of the player's bank: pending (no answer) until it is paid.
            app.Post<VIPPreferredDepositForm>("/api/cashier/VIPPreferredDeposit", Need.Player, (c, a) =>
            {
                var account = VipAccount(c.Player, a.Required().AccountInfo);
                if (a.Amount > account.AvailableAmount)
                    throw new Fault(ApiFaultReason.DepositOverPlayerChannelMax, "The deposit is more than this bank account allows.").With("ChannelMaxDeposit", account.AvailableAmount);
                NewPayment(c, ThirdPartyPaymentMethod.VIPPreferred, a.Amount);
                return null;
            });
            app.Post<VIPPreferredWithdrawalForm>("/api/cashier/VIPPreferredWithdraw", Need.Player, (c, a) =>
            {
                VipAccount(c.Player, a.Required().AccountInfo);
                Withdraw(c, ThirdPartyPaymentMethod.VIPPreferred, a.Amount, "VIP Preferred withdrawal");
                return new WithdrawalResp { Amount = a.Amount, NewAccountBalance = Store.Balance(c.Player), WithdrawStatus = TptcTransStatus.Approved };
            });

            MapPages(app);
        }

        // ---- payments and the wallet

        private static Payment AddPayment(Store store, PlayerRecord player, ThirdPartyPaymentMethod method, decimal amount)
        {
            var p = new Payment
            {
                Id = store.Payments.Count + 1, Token = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16)),
                Player = player, Method = method, Amount = amount,
            };
            store.Payments.Add(p);
            return p;
        }

        private static Payment NewPayment(Call c, ThirdPartyPaymentMethod method, decimal amount)
        {
            CheckDepositLimits(c, method, amount);
            return AddPayment(c.Store, c.Player, method, amount);
        }

        /// <summary>The caller's own payment of that id and one of those methods, else a GeneralError.</summary>
        private static Payment PaymentOf(Call c, long id, params ThirdPartyPaymentMethod[] methods)
            => c.Store.Payments.FirstOrDefault(p => p.Id == id && p.Player == c.Player && methods.Contains(p.Method))
               ?? throw Fault.General($"There is no transaction {id} of yours.");

        private static void CheckDepositLimits(Call c, ThirdPartyPaymentMethod method, decimal amount)
        {
            var (min, max) = LimitsOf(c, method);
            if (amount < min)
                throw new Fault(ApiFaultReason.DepositUnderPlayerChannelMin, $"The minimum deposit is {min}.").With("ChannelMinDeposit", min);
            if (amount > max)
                throw new Fault(ApiFaultReason.DepositOverPlayerChannelMax, $"The maximum deposit is {max}.").With("ChannelMaxDeposit", max);
        }

        /// <summary>A paid payment's money reaches the wallet.</summary>
        public static void Credit(Store store, Payment p, DateTime when)
        {
            p.Status = p.Method is ThirdPartyPaymentMethod.Visa or ThirdPartyPaymentMethod.Mastercard ? TptcTransStatus.Approved : TptcTransStatus.Completed;
            store.Post(p.Player, TransType.AcctDeposit, p.Amount, when, $"{p.Method} deposit");
        }

        /// <summary>Debits a withdrawal within the method's limits and the withdrawable balance.</summary>
        private static void Withdraw(Call c, ThirdPartyPaymentMethod method, decimal amount, string reason)
        {
            var (min, max) = LimitsOf(c, method, withdrawal: true);
            if (amount < min)
                throw new Fault(ApiFaultReason.WithdrawalUnderPlayerChannelMin, $"The minimum withdrawal is {min}.").With("ChannelMinWithdrawal", min);
            if (amount > max)
                throw new Fault(ApiFaultReason.WithdrawalOverPlayerChannelMax, $"The maximum withdrawal is {max}.").With("ChannelMaxWithdrawal", max);
            if (amount > Store.Balance(c.Player).WithdrawableBalance)
                throw new Fault(ApiFaultReason.InsufficientFunds, "Your account has insufficient funds for this transaction.");
            c.Store.Post(c.Player, TransType.AcctWithdrawal, -amount, c.Now, reason);
        }

        // ---- Play+

        private static SightlineEnrollFundAccountStatus EnrollFundStatus(PlayerRecord p) => p.EmailStatus switch
        {
            EmailStatus.None => SightlineEnrollFundAccountStatus.MissingEmailAddress,
            EmailStatus.Unverified => SightlineEnrollFundAccountStatus.MissingVerifiedEmailAddress,
            _ => SightlineEnrollFundAccountStatus.Ok,
        };

        private static GetSightlineInfoResp SightlineInfo(Call c) => new GetSightlineInfoResp
        {
            EnrollmentStatus = c.Player.Cashier.PlayPlusEnrolled ? SightlineEnrollmentStatus.Enrolled : SightlineEnrollmentStatus.NotEnrolled,
            Balance = c.Player.Cashier.PlayPlusEnrolled ? c.Player.Cashier.PlayPlusBalance : null,
            BalanceAsOf = c.Player.Cashier.PlayPlusEnrolled ? c.Now : null,
            EnrollFundStatus = EnrollFundStatus(c.Player),
        };

        private static GetSightlineDepositInfoResp SightlineDepositInfo(Call c) => new GetSightlineDepositInfoResp
        {
            SightlineInfo = SightlineInfo(c), MinDeposit = Limits[ThirdPartyPaymentMethod.PlayPlus].Min, MaxDeposit = Limits[ThirdPartyPaymentMethod.PlayPlus].Max,
        };

        private static GetSightlineWithdrawalInfoResp SightlineWithdrawalInfo(Call c) => new GetSightlineWithdrawalInfoResp
        {
            SightlineInfo = SightlineInfo(c), MinWithdrawal = Limits[ThirdPartyPaymentMethod.PlayPlus].Min, MaxWithdrawal = Limits[ThirdPartyPaymentMethod.PlayPlus].Max,
        };

        // ---- VIP Preferred

        private static GetVIPPreferredInfoResponse VipInfo(PlayerRecord p, VIPPreferredEnrollStatus? status = null, string message = null) => new GetVIPPreferredInfoResponse
        {
            EnrollStatus = status ?? (p.Cashier.VipEnrolled ? VIPPreferredEnrollStatus.Enrolled : VIPPreferredEnrollStatus.NotEnrolled),
            EnrollmentFormFields = new Dictionary<string, string>(p.Cashier.VipEnrollmentFields),
            BankAccounts = p.Cashier.VipAccounts.ToList(),
            DepositInfo = new VIPPreferredDepositInfo { MinAmount = Limits[ThirdPartyPaymentMethod.VIPPreferred].Min, MaxAmount = Limits[ThirdPartyPaymentMethod.VIPPreferred].Max },
            WithdrawalInfo = new VIPPreferredWithdrawalInfo { MinAmount = Limits[ThirdPartyPaymentMethod.VIPPreferred].Min, MaxAmount = Limits[ThirdPartyPaymentMethod.VIPPreferred].Max },
            ResponseMessage = message,
        };

        /// <summary>A US routing number (nine digits with the ABA check digit) and an account number of 4 to 17 digits.</summary>
        public static bool IsBankAccount(string routing, string account)
        {
            if (routing is not { Length: 9 } || !routing.All(char.IsAsciiDigit) || account is not { Length: >= 4 and <= 17 } || !account.All(char.IsAsciiDigit))
                return false;
            var d = routing.Select(ch => ch - '0').ToArray();
            return (3 * (d[0] + d[3] + d[6]) + 7 * (d[1] + d[4] + d[7]) + d[2] + d[5] + d[8]) % 10 == 0;
        }

        private static void AddVipAccount(PlayerRecord p, string routing, string account) => p.Cashier.VipAccounts.Add(new VIPPreferredAccountInfo
        {
            VIPPreferredAccountNumber = $"VIP{p.AcctNum}-{p.Cashier.VipAccounts.Count + 1}", CheckRoutingNumber = routing,
            CheckAccountNumber = account, AvailableAmount = VipAccountLimit, UserId = p.UserName,
        });

        private static VIPPreferredAccountInfo VipAccount(PlayerRecord p, VIPPreferredAccountInfo given)
        {
            if (!p.Cashier.VipEnrolled)
                throw Fault.General("You are not enrolled in VIP Preferred.");
            return p.Cashier.VipAccounts.FirstOrDefault(v => v.VIPPreferredAccountNumber == given?.VIPPreferredAccountNumber)
                   ?? throw Fault.General("This bank account is not registered with VIP Preferred.");
        }

        // ---- the processors' pages (reached by the app's web view; no session: the token names the payment)

        private static void MapPages(WebApplication app)
        {
            app.MapPost("/processor/card", (HttpContext http) => Page(http, (store, form) =>
            {
                var p = ByToken(store, form["requestData"], ThirdPartyPaymentMethod.Visa, ThirdPartyPaymentMethod.Mastercard);
                return Html($"{p.Method} card payment", $"<p>Pay {Money(p.Amount)} to the sportsbook with your {p.Method} card.</p><p>Transaction {p.Id}</p>"
                    + Form("/processor/card/pay", "Pay", ("requestData", p.Token))
                    + $"<p><a href=\"{Encode(ReturnUrl(store))}/return?tptcId={p.Id}\">Cancel</a></p>");
            }));
            // The card is charged: declined unless the payment is paid. Back to the app's success or error address.
            app.MapPost("/processor/card/pay", (HttpContext http) => Page(http, (store, form) =>
            {
                var p = ByToken(store, form["requestData"], ThirdPartyPaymentMethod.Visa, ThirdPartyPaymentMethod.Mastercard);
                if (p.Status == TptcTransStatus.Pending)
                {
                    if (p.Paid)
                        Credit(store, p, DateTime.UtcNow);
                    else
                        p.Status = TptcTransStatus.PmtIsoError;
                }
                return Results.Redirect($"{ReturnUrl(store)}/{(p.Status == TptcTransStatus.Approved ? "success" : "error")}?tptcId={p.Id}");
            }));

            app.MapGet("/processor/paypal/{token}", (HttpContext http, string token) => Page(http, (store, _) =>
            {
                var p = ByToken(store, token, ThirdPartyPaymentMethod.PayPal);
                var back = $"{ReturnUrl(store)}/paypal?token={p.Token}";
                return Html("PayPal", $"<p>Pay {Money(p.Amount)} to the sportsbook.</p><p>Logged in as {Encode(p.Player.Cashier.PaypalEmail ?? p.Player.UserName + "@example.com")}</p>"
                    + Form($"/processor/paypal/{p.Token}/pay", "Pay Now") + $"<p><a href=\"{Encode(back)}&amp;cancel=1\">Cancel and return</a></p>");
            }));
            app.MapPost("/processor/paypal/{token}/pay", (HttpContext http, string token) => Page(http, (store, _) =>
            {
                var p = ByToken(store, token, ThirdPartyPaymentMethod.PayPal);
                return Results.Redirect($"{ReturnUrl(store)}/paypal?token={p.Token}&PayerID=PP-{p.Player.AcctNum}");
            }));

            app.MapGet("/processor/paynearme/{token}", (HttpContext http, string token) => Page(http, (store, _) =>
            {
                var p = ByToken(store, token, ThirdPartyPaymentMethod.PayNearMe);
                var code = string.Join(" ", Enumerable.Range(0, 3).Select(i => p.Token.Substring(i * 4, 4))).ToUpperInvariant();
                var state = p.Status == TptcTransStatus.Pending ? "Pay it in cash at a participating store; your account is credited when it is paid." : "Paid.";
                return Html("PayNearMe", $"<p>Payment code {code}</p><p>Amount {Money(p.Amount)}</p><p>{state}</p>"
                    + $"<p><a href=\"{Encode(ReturnUrl(store))}/paynearme?order={p.Id}\">Done</a></p>");
            }));
            app.MapGet("/paynearme", () => Results.Content(Html("PayNearMe", "<p>Thank you.</p>"), "text/html; charset=utf-8"));

            // The Play+ form, posted the fields of SightlinePreEnrollmentFunding and the app's ReturnURL: it enrols a
            // player, and funds an enrolled player's Play+ account from their card (declined unless paid).
            app.MapPost("/processor/playplus/enroll", (HttpContext http) => Page(http, (store, form) =>
            {
                var p = ByToken(store, form["EnrollmentToken"], ThirdPartyPaymentMethod.PlayPlus);
                var fields = new[] { ("EnrollmentToken", p.Token), ("ReturnURL", (string)form["ReturnURL"]) };
                var cashier = p.Player.Cashier;
                return Html("Play+", $"<p>{Encode(p.Player.FirstName)} {Encode(p.Player.LastName)}, account {p.Player.AcctNum}</p>"
                    + (cashier.PlayPlusEnrolled
                        ? $"<p>Play+ balance {Money(cashier.PlayPlusBalance)}. Add funds from your card:</p>"
                          + string.Concat(new[] { 50, 100, 250 }.Select(a => Form("/processor/playplus/fund", $"Add {Money(a)}", fields.Append(("Amount", a.ToString())).ToArray())))
                        : "<p>A Play+ prepaid account funds your deposits and takes your withdrawals.</p>" + Form("/processor/playplus/join", "Join Play+", fields))
                    + $"<p><a href=\"{Encode(form["ReturnURL"])}\">Cancel</a></p>");
            }));
            app.MapPost("/processor/playplus/join", (HttpContext http) => Page(http, (store, form) =>
            {
                var p = ByToken(store, form["EnrollmentToken"], ThirdPartyPaymentMethod.PlayPlus);
                p.Player.Cashier.PlayPlusEnrolled = true;
                p.Status = TptcTransStatus.Completed;
                return Results.Redirect(form["ReturnURL"]);
            }));
            app.MapPost("/processor/playplus/fund", (HttpContext http) => Page(http, (store, form) =>
            {
                var p = ByToken(store, form["EnrollmentToken"], ThirdPartyPaymentMethod.PlayPlus);
                if (p.Status != TptcTransStatus.Pending || !p.Player.Cashier.PlayPlusEnrolled || !decimal.TryParse(form["Amount"], CultureInfo.InvariantCulture, out var amount))
                    return Html("Play+", "<p>This form has been used.</p>" + $"<p><a href=\"{Encode(form["ReturnURL"])}\">Return</a></p>");
                p.Amount = amount;
                p.Status = p.Paid ? TptcTransStatus.Completed : TptcTransStatus.PmtIsoError;
                if (!p.Paid)
                    return Html("Play+", $"<p>Your card was declined: {Money(amount)} was not added.</p>" + $"<p><a href=\"{Encode(form["ReturnURL"])}\">Return</a></p>");
                p.Player.Cashier.PlayPlusBalance += amount;
                return Results.Redirect(form["ReturnURL"]);
            }));
        }

        /// <summary>Runs a page under the store's lock with the posted form (if any) and sends what it answers (HTML or
        /// a redirect); an unknown token is a 404 page.</summary>
        private static async Task Page(HttpContext http, Func<Store, IFormCollection, object> page)
        {
            var store = http.RequestServices.GetRequiredService<Store>();
            var form = http.Request.HasFormContentType ? await http.Request.ReadFormAsync() : FormCollection.Empty;
            IResult result;
            lock (store)
            {
                try
                {
                    var answer = page(store, form);
                    result = answer as IResult ?? Results.Content((string)answer, "text/html; charset=utf-8");
                }
                catch (KeyNotFoundException)
                {
                    result = Results.Content(Html("Not found", "<p>This payment does not exist.</p>"), "text/html; charset=utf-8", statusCode: 404);
                }
            }
            await result.ExecuteAsync(http);
        }

        private static Payment ByToken(Store store, string token, params ThirdPartyPaymentMethod[] methods)
            => store.Payments.FirstOrDefault(p => p.Token == token && methods.Contains(p.Method)) ?? throw new KeyNotFoundException();

        private static string Encode(string s) => WebUtility.HtmlEncode(s ?? "");

        private static string Money(decimal amount) => Encode(amount.ToString(Store.Usd.Format));

        private static string Form(string action, string button, params (string Name, string Value)[] fields)
            => $"<form method=\"post\" action=\"{Encode(action)}\">"
               + string.Concat(fields.Select(f => $"<input type=\"hidden\" name=\"{Encode(f.Name)}\" value=\"{Encode(f.Value)}\" />"))
               + $"<button type=\"submit\">{Encode(button)}</button></form>";

        private static string Html(string title, string body)
            => $"<!DOCTYPE html><html><head><title>{Encode(title)}</title></head><body><h1>{Encode(title)}</h1>{body}</body></html>";
    }
}
