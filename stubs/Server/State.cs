using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.ServiceModel.App;
using MELNOVIK.ServiceModel.GeoComply;

namespace MELNOVIK.StandIn
{
    /// <summary>One ASP.NET_SessionId cookie's state.</summary>
    internal sealed class Session
    {
        public string Id { get; set; }
        public DateTime LastSeen { get; set; }
        /// <summary>The AppInit challenge, until AppAuthenticate answers it (one try).</summary>
        public byte[] Challenge { get; set; }
        public string AppVer { get; set; }
        public AppSupportStatus SupportStatus { get; set; }
        public string InstallId { get; set; }
        public bool AppAuthenticated { get; set; }
        public int? PlayerId { get; set; }
        public int PlayerSessionId { get; set; }
        /// <summary>A player who gave the right but expired password: may only ChangePassword.</summary>
        public int? ExpiredPwdPlayerId { get; set; }
        public string GeoLicense { get; set; }
        public DateTime GeoLicenseExpires { get; set; }
        public DateTime? GeoValidUntil { get; set; }
        /// <summary>The last GCC_DecryptAndValidate answer.</summary>
        public GCC_GeoLocationResponse GeoResult { get; set; }
    }

    internal sealed class Wallet
    {
        public decimal Balance { get; set; }
        public decimal Restricted { get; set; }
        public decimal SportsPending { get; set; }
        public decimal RacePending { get; set; }
        public decimal InProgPending { get; set; }
        public decimal? MasterWallet { get; set; }
    }

    internal sealed class PlayerRecord
    {
        public int Id { get; set; }
        public string AcctNum { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Alias { get; set; }
        public KycStatus Kyc { get; set; }
        public EmailStatus EmailStatus { get; set; }
        public bool CardsEnabled { get; set; }
        public bool ConsentUpgradeRequired { get; set; }
        public bool KycWelcomeViewed { get; set; }
        public bool WelcomeScreenViewed { get; set; }
        public DateTime PwdExpires { get; set; }
        public DateTime? LastLogin { get; set; }
        public int FailedLogins { get; set; }
        public bool Locked { get; set; }
        public string AppVersion { get; set; }
        /// <summary>The rate-the-app answers, as "version action comments".</summary>
        public List<string> AppRatings { get; } = new List<string>();
        public Wallet Wallet { get; set; } = new Wallet();
        /// <summary>Open (pending) tickets, newest last; GetPendingTickets lists them.</summary>
        public List<Ticket> OpenTickets { get; } = new List<Ticket>();
        /// <summary>The account history, oldest first; each row carries the balance after it.</summary>
        public List<AcctHistItem> Ledger { get; } = new List<AcctHistItem>();
        private byte[] _salt, _hash;

        // Cashier (Cashier.cs): Play+, VIP Preferred and PayPal records.
        public CashierRecord Cashier { get; } = new CashierRecord();

        public void SetPassword(string password)
        {
            _salt = RandomNumberGenerator.GetBytes(16);
            _hash = Hash(password, _salt);
        }

        public bool PasswordIs(string password)
            => password != null && CryptographicOperations.FixedTimeEquals(Hash(password, _salt), _hash);

        private static byte[] Hash(string password, byte[] salt)
            => Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, 10_000, HashAlgorithmName.SHA256, 32);

        // My Account (Account.cs): the player's e-mail addresses.
        public List<EmailRecord> Emails { get; } = new List<EmailRecord>();
    }

    /// <summary>All the server's state. Handlers run under lock(store).</summary>
    internal sealed class Store
    {
        public StandInOptions Options { get; }
        public Tls Tls { get; }
        public string BaseUrl { get; set; }
        public Dictionary<string, Session> Sessions { get; } = new Dictionary<string, Session>();
        public HashSet<string> InstallIds { get; } = new HashSet<string>();
        public List<PlayerRecord> Players { get; } = new List<PlayerRecord>();
        public List<string> SdkErrors { get; } = new List<string>();
        private int _lastPlayerSessionId, _lastTransId, _lastTicketNumber = 500000;

        public Store(StandInOptions options, Tls tls)
        {
            Options = options;
            Tls = tls;
            Seed();
            Cards.Seed(this); Contests.Seed(this);
            LiveInventory = Live.Seed(DateTime.UtcNow);
            Sports.Seed(this, DateTime.UtcNow);
            Account.Seed(this);
            Cashier.Seed(this);
        }

        public string NewSessionId() => Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(24));

        public Session AddSession(DateTime now)
        {
            foreach (var lapsed in Sessions.Values.Where(s => now - s.LastSeen > Options.SessionIdleTimeout).ToList())
                Sessions.Remove(lapsed.Id);
            var session = new Session { Id = NewSessionId(), LastSeen = now };
            Sessions[session.Id] = session;
            return session;
        }

        /// <summary>The live session with this id (its idle time restarts), or null when unknown or lapsed.</summary>
        public Session FindSession(string id, DateTime now)
        {
            if (!Sessions.TryGetValue(id, out var session)) return null;
            if (now - session.LastSeen > Options.SessionIdleTimeout)
            {
                Sessions.Remove(id);
                return null;
            }
            session.LastSeen = now;
            return session;
        }

        public int NextPlayerSessionId() => ++_lastPlayerSessionId;

        /// <summary>
        /// Every money movement goes through here: the wallet's balance changes by amount (negative
        /// debits) and the ledger gets a row with the balance after it.
        /// </summary>
        public AcctHistItem Post(PlayerRecord p, TransType type, decimal amount, DateTime when, string reason, Ticket ticket = null)
        {
            p.Wallet.Balance += amount;
            var row = new AcctHistItem
            {
                TransId = ++_lastTransId, TransDate = when, TransType = type, TransAmount = amount,
                TicketNumber = ticket?.TicketNumber, ETSN = ticket?.ETSN, Reason = reason, Balance = p.Wallet.Balance,
                AssociatedObject = ticket?.AssociatedObject,
                NonRestrictedBalance = p.Wallet.Balance - p.Wallet.Restricted, RestrictedBalance = p.Wallet.Restricted,
            };
            p.Ledger.Add(row);
            return row;
        }

        /// <summary>
        /// Sells a ticket: debits the stake (a TicketSold row), adds it to the open tickets and to
        /// the pending figure that pending names (sports or in-progress).
        /// </summary>
        public Ticket Sell(PlayerRecord p, TicketType type, TicketSubType subType, decimal stake, object wager, DateTime when, bool inProgress = false)
        {
            var number = ++_lastTicketNumber;
            var ticket = new Ticket
            {
                TicketNumber = number, TicketType = type, TicketSubType = subType, ETSN = $"{number:D6}-{when:yyMMdd}",
                SoldDateTime = when, SoldValue = stake, AssociatedObject = wager,
            };
            Post(p, TransType.TicketSold, -stake, when, "Ticket sold", ticket);
            if (inProgress) p.Wallet.InProgPending += stake; else p.Wallet.SportsPending += stake;
            ticket.NonRestrictedBalance = p.Wallet.Balance - p.Wallet.Restricted;
            ticket.RestrictedBalance = p.Wallet.Restricted;
            p.OpenTickets.Add(ticket);
            return ticket;
        }

        public PlayerRecord FindPlayer(string userNameOrAcctNum)
            => string.IsNullOrWhiteSpace(userNameOrAcctNum) ? null : Players.FirstOrDefault(p =>
                string.Equals(p.UserName, userNameOrAcctNum.Trim(), StringComparison.OrdinalIgnoreCase)
                || p.AcctNum == userNameOrAcctNum.Trim());

        public static readonly Currency Usd = new Currency
        {
            CurrCode = "USD", ExchangeRate = 1m, Format = "$#,##0.00",
            FullRoundBase = 1, FullRoundExp = -2, BetRoundBase = 1, BetRoundExp = -2,
        };

        /// <summary>The player's wallet. Nothing is withdrawable before KYC verification.</summary>
        public static GetBalanceResp Balance(PlayerRecord p) => new GetBalanceResp
        {
            KycStatus = p.Kyc,
            Balance = p.Wallet.Balance,
            RestrictedBalance = p.Wallet.Restricted,
            NonRestrictedBalance = p.Wallet.Balance - p.Wallet.Restricted,
            SportsPending = p.Wallet.SportsPending,
            RacePending = p.Wallet.RacePending,
            InProgPending = p.Wallet.InProgPending,
            MasterWalletBalance = p.Wallet.MasterWallet,
            WithdrawableBalance = p.Kyc == KycStatus.Verified ? Math.Max(0, p.Wallet.Balance - p.Wallet.Restricted) : 0,
        };

        // ---------------------------------------------------------------------------------------
        // Seeded players (log in with the user name or the account number):
        //
        //   user name  account  password       state
        //   alice      100001   Alice#2024pw   KYC verified, e-mail verified; balance 250.00
        //                                      (20.00 restricted, 35.00 sports pending), master
        //                                      wallet 1,000.00; cards enabled
        //   bob        100002   Bob#2024pw     KYC NOT verified, e-mail unverified; balance 40.00,
        //                                      nothing withdrawable
        //   carol      100003   Carol#2023pw   password EXPIRED: login answers PasswordExpired;
        //                                      ChangePassword (old = this one) then log in again;
        //                                      KYC verified; balance 75.50
        //
        // Five wrong passwords in a row lock a player (SessionLocked) until the server restarts.
        // ---------------------------------------------------------------------------------------
        private void Seed()
        {
            var now = DateTime.UtcNow;
            AddPlayer(new PlayerRecord
            {
                Id = 1, AcctNum = "100001", UserName = "alice", FirstName = "Alice", LastName = "Archer", Alias = "AliceA",
                Kyc = KycStatus.Verified, EmailStatus = EmailStatus.Verified, CardsEnabled = true,
                KycWelcomeViewed = true, WelcomeScreenViewed = true, PwdExpires = now.AddDays(60),
                LastLogin = now.AddDays(-2),
                Wallet = { Balance = 250.00m, Restricted = 20.00m, SportsPending = 35.00m, MasterWallet = 1000.00m },
            }, "Alice#2024pw");
            AddPlayer(new PlayerRecord
            {
                Id = 2, AcctNum = "100002", UserName = "bob", FirstName = "Bob", LastName = "Baker", Alias = "BobB",
                Kyc = KycStatus.Unverified, EmailStatus = EmailStatus.Unverified, ConsentUpgradeRequired = true,
                PwdExpires = now.AddDays(80),
                Wallet = { Balance = 40.00m },
            }, "Bob#2024pw");
            AddPlayer(new PlayerRecord
            {
                Id = 3, AcctNum = "100003", UserName = "carol", FirstName = "Carol", LastName = "Chen", Alias = "CarolC",
                Kyc = KycStatus.Verified, EmailStatus = EmailStatus.Verified, KycWelcomeViewed = true,
                WelcomeScreenViewed = true, PwdExpires = now.AddDays(-3), LastLogin = now.AddDays(-95),
                Wallet = { Balance = 75.50m, MasterWallet = 0m },
            }, "Carol#2023pw");
        }

        private void AddPlayer(PlayerRecord p, string password)
        {
            p.SetPassword(password);
            Players.Add(p);
        }

        /// <summary>AppAuthenticateResp.ConfigSettings: the keys MELNOVIK.VM reads (booleans "true"/"false").</summary>
        public Dictionary<string, string> ConfigSettings()
        {
            var settings = new Dictionary<string, string>
            {
                ["MobileService.App.EnableLive"] = "true",
                ["MobileService.App.EnableContests"] = "true",
                ["MobileService.App.IsParlayCardsVisible"] = "true",
                ["MobileService.App.EnableCashier"] = "true",
                ["MobileService.App.EnableMasterWalletTransfer"] = "true",
                ["MobileService.App.EnableRateMyApp"] = "true",
                ["MobileService.App.InventoryServiceUrl"] = BaseUrl,
                ["MobileService.App.InventoryServiceHubName"] = "InventoryHub",
                ["MobileService.App.SportsBetSlipMaxSelections"] = "10",
                ["MobileService.App.LocationRequired.ViewLines"] = "false",
                ["MobileService.App.DisableLocation"] = "false",
                ["MobileService.App.IsBeaconEnabled"] = "false",
                ["MobileService.App.KycOnlineCheck"] = "false",
                ["MobileService.App.EnableRememberPassword"] = "false",
                ["MobileService.App.EnableDeleteAccount"] = "false",
                ["MobileService.App.IsNewSignUpRequired"] = "false",
                ["MobileService.App.IsFirstDepositTrackEnable"] = "false",
                ["MobileService.App.PredefinedAmounts"] = "50,100,150",
                ["MobileService.App.VIPPreferredTimeout"] = "30",
                ["MobileService.App.AppsflyerCustomerIdVal"] = "st_",
                ["MobilePXPCard.CurrencyCode"] = Usd.CurrCode,
                ["MobileService.App.RegistrationWorkflow"] = "WorkflowA",
                // Cashier (Cashier.cs): the card gateway returns to SuccessUrl's host; the amounts the pages allow.
                ["MobilePXPCard.SuccessUrl"] = Cashier.ReturnUrl(this) + "/",
                ["MobilePXPCard.MinDeposit"] = "10",
                ["MobilePXPCard.MaxDeposit"] = "500",
                ["MobilePXPCard.PollInterval"] = "500",
                ["MobilePXPCard.MaxPollCount"] = "5",
                ["MobilePayPal.MinDeposit"] = "10",
                ["MobilePayPal.MaxDeposit"] = "500",
                ["MobilePayPal.MinWithdraw"] = "10",
                ["MobilePayPal.MaxWithdraw"] = "500",
                ["MobilePayPal.Withdrawal.PollInterval"] = "500",
                ["MobilePayPal.Withdrawal.MaxPollCount"] = "5",
                ["MobilePayNearMe.MinDeposit"] = "10",
                ["MobilePayNearMe.MaxDeposit"] = "500",
            };
            foreach (var kv in Options.AppConfig)
                settings[kv.Key] = kv.Value;
            return settings;
        }

        /// <summary>The app's name, as the brand shows it (its AppName, on About), for each string store environment the
        /// brands set (StringStoreEnvironment).</summary>
        public static readonly Dictionary<string, string> Brands = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Mobile_Belvinia"] = "Belvinia Sports",
            ["Mobile_Bald"] = "Evritor's",
            ["Mobile_Ramp"] = "Northwind Play",
            ["Mobile_Landetia"] = "Harborline Wagering",
            ["MOBILE_CALTELOR"] = "Harbor Line Gaming",
            ["MOBILE_DalneTia"] = "Sample Sports Region LLC",
        };

        /// <summary>Server strings (they override the app's XAML ones); {Brand} is filled in per environment, {Server} with this server's URL.</summary>
        public static readonly Dictionary<string, string> Strings = new Dictionary<string, string>
        {
            ["AccountLockedText"] = "Your {Brand} account is locked after too many failed log-in attempts. Please contact customer service.",
            ["Fault.Message.InvalidPosition"] = "We could not confirm that you are inside the area where {Brand} may take bets.",
            ["Fault.Message.PositionRequired"] = "{Brand} needs your location before you can continue.",
            ["Fault.Caption.PositionRequired"] = "Location Required",
            ["Fault.Message.ProhibitedSoftware"] = "Software that is not allowed was found on your device.",
            ["Fault.Message.ServiceClosed"] = "{Brand} is closed at the moment. Please try again later.",
            ["Fault.Message.BetRgExcluded"] = "You have excluded yourself from betting.",
            ["Fault.Message.BetRgExcludedPermanent"] = "Your account is permanently excluded from betting.",
            ["Fault.Message.RgLimitExceeded"] = "This would exceed a responsible gaming limit you set.",
            ["Fault.Message.RgDepositLimitExceeded"] = "This deposit would exceed your deposit limit.",
            ["Fault.Message.RgSessionExceeded"] = "You have reached your session time limit.",
            ["Fault.Message.LoginRgExcluded"] = "Your account is excluded from logging in.",
            ["IAM.EmailStatus.UnverifiedMessage"] = "Please verify your e-mail address.",
            ["IAM.EmailStatus.NoEmailMessage"] = "Please add an e-mail address to your account.",
            ["IAM.EmailStatus.FixIt"] = "Fix it",
            ["IAM.EmailStatus.NotNow"] = "Not now",
            ["MastWalletXfer.MelnovikWalletName"] = "{Brand} Wallet",
            ["MastWalletXfer.MasterWalletName"] = "Master Wallet",
            ["PostLogoutMessage"] = "You are signed out of {Brand}.",
            ["SightlineEnrollUrl"] = "{Server}/processor/playplus/enroll",
        };

        /// <summary>ListCountrySubdivs: the subdivisions of each country code.</summary>
        public static readonly Dictionary<string, StateProv[]> CountrySubdivs = new Dictionary<string, StateProv[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["US"] = ("AL Alabama;AK Alaska;AZ Arizona;AR Arkansas;CA California;CO Colorado;CT Connecticut;DE Delaware;"
                + "DC District of Columbia;FL Florida;GA Georgia;HI Hawaii;ID Idaho;IL Illinois;IN Indiana;IA Iowa;KS Kansas;"
                + "KY Kentucky;LA Louisiana;ME Maine;MD Maryland;MA Massachusetts;MI Michigan;MN Minnesota;MS Mississippi;"
                + "MO Missouri;MT Montana;NE Nebraska;NV Nevada;NH New Hampshire;NJ New Jersey;NM New Mexico;NY New York;"
                + "NC North Carolina;ND North Dakota;OH Ohio;OK Oklahoma;OR Oregon;PA Pennsylvania;RI Rhode Island;"
                + "SC South Carolina;SD South Dakota;TN Tennessee;TX Texas;UT Utah;VT Vermont;VA Virginia;WA Washington;"
                + "WV West Virginia;WI Wisconsin;WY Wyoming").Split(';')
                .Select(s => new StateProv { SubDivCode = s[..2], Name = s[3..] }).ToArray(),
        };

        /// <summary>Package name to app name, for the device check (GetMalwareList).</summary>
        public static readonly Dictionary<string, string> Malware = new Dictionary<string, string>
        {
            ["com.teamviewer.quicksupport.market"] = "TeamViewer QuickSupport",
            ["com.teamviewer.host.market"] = "TeamViewer Host",
            ["com.anydesk.anydeskandroid"] = "AnyDesk",
            ["com.realvnc.viewer.android"] = "VNC Viewer",
            ["com.splashtop.remote.pad.v2"] = "Splashtop Personal",
            ["com.lexa.fakegps"] = "Fake GPS",
            ["com.incorporateapps.fakegps.fre"] = "Fake GPS Location",
        };

        // Parlay cards and contests (Cards.cs, Contests.cs)
        public List<(Model.Sports.Card Card, Model.Sports.CardDefinition Definition)> CardsOnOffer { get; } = new List<(Model.Sports.Card, Model.Sports.CardDefinition)>();
        public ContestBook ContestBook { get; } = new ContestBook();
        // Live betting: the live games, props and selections, and the live hub's connections (Live.cs, LiveHub.cs).
        public LiveInventory LiveInventory { get; }
        // Sports pre-game: the catalogue that Sports.Seed fills and the /api/sports routes read.
        public List<Model.Sports.LeagueGroup> LeagueGroups { get; } = new List<Model.Sports.LeagueGroup>();
        public List<Model.Sports.Game> Games { get; } = new List<Model.Sports.Game>();
        // Cashier (Cashier.cs): payments through the processors' stand-in pages.
        public List<Payment> Payments { get; } = new List<Payment>();
    }
}
