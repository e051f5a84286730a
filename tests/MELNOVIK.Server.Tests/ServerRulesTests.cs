using System;
using System.Globalization;
using System.Net.Http;
using System.Net.Security;
using System.Threading.Tasks;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.ServiceModel.Analytics;
using MELNOVIK.ServiceModel.App;
using MELNOVIK.ServiceModel.GeoComply;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static MELNOVIK.Server.Tests.AppClient;

namespace MELNOVIK.Server.Tests
{
    /// <summary>The stand-in's rules, one test each, through the app's own 027 clients.</summary>
    [Collection(ServerCollection.Name)]
    public sealed class ServerRulesTests
    {
        private readonly ServerFixture _fx;
        public ServerRulesTests(ServerFixture fx) { _fx = fx; }

        [Fact]
        public async Task Locator_answers_its_url_and_the_key_of_the_certificate_it_serves()
        {
            await using var s = await _fx.Start();
            string servedKey = null;
            using var handler = new HttpClientHandler
            {
                // Validation stays in force; the callback only records the served certificate.
                ServerCertificateCustomValidationCallback = (_, cert, _, errors) =>
                {
                    servedKey = Convert.ToHexStringLower(cert.GetPublicKey());
                    return errors == SslPolicyErrors.None;
                },
            };
            using var http = new HttpClient(handler);

            foreach (var path in new[] { "/api/MobileServiceLocation/belvinia/1.2.0/", "/msl/belvinia/1.2.0.json" })
            {
                var loc = JObject.Parse(await http.GetStringAsync(s.Url + path));
                Assert.Equal(s.Url, (string)loc["MobileServiceUrl"]);
                Assert.Equal(servedKey, (string)loc["ServerPublicKey"]);
                Assert.Equal("1.2.0", (string)loc["AppVersion"]);
            }
            // Same format as the app's LocatorServerPublicKey: PKCS#1 RSAPublicKey, 2048-bit, e=65537.
            Assert.StartsWith("3082010a0282010100", servedKey);
            Assert.EndsWith("0203010001", servedKey);
        }

        [Fact]
        public async Task AppAuthenticate_refuses_a_wrong_challenge_response_and_spends_the_challenge()
        {
            await using var s = await _fx.Start();
            var c = new AppClient();
            var init = await c.App.AppInit(Init());
            var singleHash = System.Security.Cryptography.SHA256.HashData(init.ServerChallenge);

            Assert.Equal(ApiFaultReason.NotAuthorized, await FaultOf(() => c.App.AppAuthenticate(new AppAuthenticateArgs { ChallengeResp = singleHash })));
            Assert.Equal(ApiFaultReason.NotAuthorized, await FaultOf(() => c.App.AppAuthenticate(new AppAuthenticateArgs { ChallengeResp = DoubleHash(init.ServerChallenge) })));
        }

        [Fact]
        public async Task AppAuthenticate_accepts_the_double_hash_and_sends_the_settings()
        {
            await using var s = await _fx.Start();
            var c = new AppClient();
            var init = await c.App.AppInit(Init());
            Assert.NotEqual(init.ServerChallenge, (await new AppClient().App.AppInit(Init())).ServerChallenge);

            var auth = await c.App.AppAuthenticate(new AppAuthenticateArgs { ChallengeResp = DoubleHash(init.ServerChallenge) });

            Assert.Equal(8, auth.PwdRule.MinLength);
            Assert.Equal(s.Url, auth.ConfigSettings["MobileService.App.InventoryServiceUrl"]);
            Assert.True(bool.Parse(auth.ConfigSettings["MobileService.App.EnableLive"]));
            var strings = await c.App.GetStringResources(new GetStringResourcesArgs { Environment = "Mobile_Ramp", Language = "en" });
            Assert.Contains("Ramp", strings["MastWalletXfer.MelnovikWalletName"]);
        }

        [Fact]
        public async Task Calls_before_AppAuthenticate_are_NotAuthorized()
        {
            await using var s = await _fx.Start();
            var noSession = new AppClient();
            Assert.Equal(ApiFaultReason.NotAuthorized, await FaultOf(() => noSession.App.GetDynamicEnvironments()));

            var initOnly = new AppClient();
            await initOnly.App.AppInit(Init());
            Assert.Equal(ApiFaultReason.NotAuthorized, await FaultOf(() => initOnly.App.GetStringResources(new GetStringResourcesArgs { Environment = "Mobile_Bald" })));
            Assert.Equal(ApiFaultReason.NotAuthorized, await FaultOf(() => initOnly.Player.Login(new LoginArgs { UserName = "alice", Password = "Alice#2024pw" })));
        }

        [Fact]
        public async Task Calls_after_the_session_lapsed_are_NotAuthorized()
        {
            await using var s = await _fx.Start("--SessionIdleTimeout=00:00:01");
            var c = await Authenticated();
            Assert.Equal(8, (await c.Player.GetPasswordRule()).MinLength);

            await Task.Delay(1500);
            Assert.Equal(ApiFaultReason.NotAuthorized, await FaultOf(() => c.Player.GetPasswordRule()));
        }

        [Fact]
        public async Task AppInit_applies_the_version_gate()
        {
            await using var s = await _fx.Start("--Versions:Minimum=1.1.0", "--Versions:Unsupported:0=1.1.3");
            var c = new AppClient();
            Assert.Equal(AppSupportStatus.Supported, (await c.App.AppInit(Init("1.2.0"))).AppSupportStatus);
            Assert.Equal(AppSupportStatus.UpdAvail, (await c.App.AppInit(Init("1.1.5"))).AppSupportStatus);
            Assert.Equal(AppSupportStatus.Unsupported, (await c.App.AppInit(Init("1.1.3"))).AppSupportStatus);
            Assert.Equal(AppSupportStatus.Unsupported, (await c.App.AppInit(Init("not a version"))).AppSupportStatus);

            var old = await c.App.AppInit(Init("1.0.9"));
            Assert.Equal(AppSupportStatus.UpdReq, old.AppSupportStatus);
            Assert.NotNull(old.AppUpdateUrl);
            // An app that must update cannot authenticate, even with the right answer.
            Assert.Equal(ApiFaultReason.NotAuthorized, await FaultOf(() => c.App.AppAuthenticate(new AppAuthenticateArgs { ChallengeResp = DoubleHash(old.ServerChallenge) })));
        }

        [Fact]
        public async Task AppInit_issues_an_install_id_only_when_empty_or_unknown()
        {
            await using var s = await _fx.Start();
            var c = new AppClient();
            var issued = (await c.App.AppInit(Init(installId: ""))).NewInstallID;
            Assert.False(string.IsNullOrEmpty(issued));
            Assert.Null((await c.App.AppInit(Init(installId: issued))).NewInstallID);
            Assert.NotNull((await c.App.AppInit(Init(installId: "never-issued"))).NewInstallID);
        }

        [Fact]
        public async Task Login_with_a_wrong_password_is_SessionInvalidPassword()
        {
            await using var s = await _fx.Start();
            var c = await Authenticated();
            Assert.Equal(ApiFaultReason.SessionInvalidPassword, await FaultOf(() => c.Player.Login(new LoginArgs { UserName = "alice", Password = "wrong-password" })));
            Assert.Equal(ApiFaultReason.SessionInvalidPassword, await FaultOf(() => c.Player.Login(new LoginArgs { UserName = "nobody", Password = "Alice#2024pw" })));
        }

        [Fact]
        public async Task Login_with_an_expired_password_is_PasswordExpired_until_it_is_changed()
        {
            await using var s = await _fx.Start();
            var c = await Authenticated();
            Assert.Equal(ApiFaultReason.PasswordExpired, await FaultOf(() => c.Player.Login(new LoginArgs { UserName = "carol", Password = "Carol#2023pw" })));
            Assert.Equal(ApiFaultReason.InvalidPlayerSession, await FaultOf(() => c.Player.GetBalance()));

            await c.Player.ChangePassword(new ChangePasswordArgs { OldPassword = "Carol#2023pw", NewPassword = "Carol#2025pw" });
            var login = await c.Player.Login(new LoginArgs { UserName = "carol", Password = "Carol#2025pw" });
            Assert.True(login.PwdExpires > DateTime.UtcNow);
        }

        [Fact]
        public async Task ChangePassword_checks_the_old_password_and_the_rule()
        {
            await using var s = await _fx.Start();
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            Task Change(string oldPwd, string newPwd) => c.Player.ChangePassword(new ChangePasswordArgs { OldPassword = oldPwd, NewPassword = newPwd });

            Assert.Equal(ApiFaultReason.PasswordNotMatch, await FaultOf(() => Change("not-mine-1", "Alice#2025pw")));
            Assert.Equal(ApiFaultReason.NewPasswordTooShort, await FaultOf(() => Change("Alice#2024pw", "short")));
            Assert.Equal(ApiFaultReason.NewPasswordSameAsOld, await FaultOf(() => Change("Alice#2024pw", "Alice#2024pw")));
            await Change("Alice#2024pw", "Alice#2025pw");

            var fresh = await Authenticated();
            Assert.Equal(ApiFaultReason.SessionInvalidPassword, await FaultOf(() => fresh.Player.Login(new LoginArgs { UserName = "alice", Password = "Alice#2024pw" })));
            await fresh.Player.Login(new LoginArgs { UserName = "alice", Password = "Alice#2025pw" });
        }

        [Fact]
        public async Task GetBalance_reads_the_players_wallet()
        {
            await using var s = await _fx.Start();
            Assert.Equal(ApiFaultReason.InvalidPlayerSession, await FaultOf(async () => await (await Authenticated()).Player.GetBalance()));

            var alice = await (await LoggedIn("alice", "Alice#2024pw")).Client.Player.GetBalance();
            Assert.Equal((KycStatus.Verified, 250.00m, 230.00m, 1000.00m), (alice.KycStatus, alice.Balance, alice.WithdrawableBalance, alice.MasterWalletBalance.Value));

            var bob = await (await LoggedIn("bob", "Bob#2024pw")).Client.Player.GetBalance();
            Assert.Equal((KycStatus.Unverified, 40.00m, 0m), (bob.KycStatus, bob.Balance, bob.WithdrawableBalance));
        }

        [Fact]
        public async Task Login_by_account_number_returns_the_player_and_binds_the_session()
        {
            await using var s = await _fx.Start();
            var (c, resp) = await LoggedIn("100002", "Bob#2024pw");
            Assert.Equal(("bob", "100002", "USD"), (resp.UserName, resp.Player.AcctNum, resp.Currency.CurrCode));
            Assert.Equal((KycStatus.Unverified, EmailStatus.Unverified, true), (resp.KycStatus, resp.EmailStatus, resp.ConsentUpgradeRequred));
            Assert.Equal(40.00m, resp.Balance.Balance);

            await c.CreateAnalyticsService().PlayerAppVersion_Put(new PlayerAppVersion { AppVersion = CurrentVersion });
            await c.Player.Logout();
            Assert.Equal(ApiFaultReason.InvalidPlayerSession, await FaultOf(() => c.CreateAnalyticsService().PlayerAppVersion_Put(new PlayerAppVersion { AppVersion = CurrentVersion })));
        }

        [Fact]
        public async Task Geolocation_is_valid_only_inside_the_area_with_a_licence()
        {
            await using var s = await _fx.Start("--Geo:Latitude=40.22", "--Geo:Longitude=-74.76", "--Geo:RadiusKm=100");
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            Task<GCC_GeoLocationResponse> Check(double lat, double lon) => c.App.GCC_DecryptAndValidate(new GCC_GeoLocationRequest
            {
                EncryptedResponseFromValneRia = string.Format(CultureInfo.InvariantCulture, "{{\"Latitude\":{0},\"Longitude\":{1}}}", lat, lon),
            });

            Assert.False((await Check(40.5, -74.5)).IsValid); // no licence yet
            Assert.False(string.IsNullOrEmpty((await c.App.GCC_GetLicense(new GCC_LicenseRequest { OldLicenseString = "" })).License));

            var inside = await Check(40.5, -74.5);
            Assert.True(inside.IsValid);
            Assert.True((await c.App.GCC_IsPlayerGeoLocationExpired_GetFromDb()).IsValid);

            var outside = await Check(34.05, -118.24);
            Assert.False(outside.IsValid);
            Assert.True(outside.IsRetry);
            Assert.NotEmpty(outside.ErrorMessages);
            Assert.False((await c.App.GCC_IsPlayerGeoLocationExpired_GetFromDb()).IsValid);
        }

        [Fact]
        public async Task Incoming_type_names_are_limited_to_the_projects_own_types()
        {
            await using var s = await _fx.Start();
            var c = await Authenticated();
            var foreign = await c.Raw("/api/player/Login", "{\"$type\":\"System.IO.FileInfo, System.IO.FileSystem\",\"UserName\":\"alice\",\"Password\":\"x\"}");
            Assert.Equal((601, "GeneralError"), (foreign.Status, (string)foreign.Body["Reason"]));

            var own = await c.Raw("/api/player/Login", "{\"$type\":\"MELNOVIK.ServiceModel.Account.LoginArgs, MELNOVIK.ServiceModel\",\"UserName\":\"alice\",\"Password\":\"x\"}");
            Assert.Equal((601, "SessionInvalidPassword"), (own.Status, (string)own.Body["Reason"]));
        }
    }
}
