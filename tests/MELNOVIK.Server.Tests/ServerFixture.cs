using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.App;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.StandIn;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MELNOVIK.Server.Tests
{
    /// <summary>
    /// One collection, so the tests run one at a time (ApiServiceFactory.ServiceBaseAddress is
    /// static). Each test starts its own stand-in on a free 127.0.0.1 port; all share one CA,
    /// which this fixture trusts the ordinary .NET way: it is added to the CurrentUser\Root
    /// store for the run and removed afterwards. No client skips certificate validation.
    /// </summary>
    [CollectionDefinition(Name)]
    public sealed class ServerCollection : ICollectionFixture<ServerFixture>
    {
        public const string Name = "stand-in server";
    }

    public sealed class ServerFixture : IDisposable
    {
        public string CertDir { get; } = Directory.CreateTempSubdirectory("melnovik-standin-tests-").FullName;
        private readonly X509Certificate2 _ca;

        public ServerFixture()
        {
            // The first start makes the CA in CertDir; later starts reuse it.
            var first = Task.Run(() => Start()).GetAwaiter().GetResult();
            _ca = X509CertificateLoader.LoadCertificateFromFile(first.CaPath);
            first.DisposeAsync().AsTask().GetAwaiter().GetResult();
            using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(_ca);
        }

        /// <summary>Starts a stand-in; extra args are settings such as "--SessionIdleTimeout=00:00:01".</summary>
        public async Task<StandInServer> Start(params string[] extra)
        {
            var args = new[] { "--urls", "https://127.0.0.1:0", "--CertDir", CertDir, "--Logging:LogLevel:Default=Warning" }
                .Concat(extra).ToArray();
            var server = await StandInServer.StartAsync(args);
            ApiServiceFactory.ServiceBaseAddress = server.Url;
            return server;
        }

        public void Dispose()
        {
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(_ca);
            }
            _ca.Dispose();
            Directory.Delete(CertDir, true);
        }
    }

    /// <summary>The app's own client factory (one cookie jar = one session), exposing its HttpClient.</summary>
    public sealed class AppClient : ApiServiceFactory
    {
        public HttpClient Http { get; private set; }
        protected override HttpClient GetHttpClient() => Http = base.GetHttpClient();
        public MobileAppService App => CreateMobileAppService();
        public MobilePlayerService Player => CreateMobilePlayerService();

        public const string CurrentVersion = "1.2.0";

        public static AppInitArgs Init(string appVer = CurrentVersion, string installId = "") => new AppInitArgs
        {
            InstallID = installId, AppPlatform = AppPlatform.Android, AppVer = appVer,
            OsName = "Android", OsNameLong = "Android 14", OsMajorVer = 14, DeviceModel = "Pixel 8",
        };

        /// <summary>What the app must send: SHA256(SHA256(ServerChallenge)).</summary>
        /// <summary>The fault reason the call is refused with.</summary>
        public static async Task<ApiFaultReason> FaultOf(Func<Task> call)
            => (await Assert.ThrowsAsync<ApiFaultException2>(call)).Reason;

        public static byte[] DoubleHash(byte[] challenge) => SHA256.HashData(SHA256.HashData(challenge));

        public static async Task<AppClient> Authenticated()
        {
            var c = new AppClient();
            var init = await c.App.AppInit(Init());
            await c.App.AppAuthenticate(new AppAuthenticateArgs { ChallengeResp = DoubleHash(init.ServerChallenge) });
            return c;
        }

        public static async Task<(AppClient Client, LoginResp Resp)> LoggedIn(string user, string password)
        {
            var c = await Authenticated();
            var resp = await c.Player.Login(new LoginArgs { UserName = user, Password = password });
            return (c, resp);
        }

        /// <summary>POSTs raw JSON on this client's session: (HTTP status, body).</summary>
        public async Task<(int Status, JObject Body)> Raw(string path, string json)
        {
            var resp = await Http.PostAsync(ServiceBaseAddress + path, new StringContent(json, Encoding.UTF8, "application/json"));
            var text = await resp.Content.ReadAsStringAsync();
            return ((int)resp.StatusCode, text.Length == 0 ? null : JObject.Parse(text));
        }

        public Task<(int Status, JObject Body)> Raw(string path, object args) => Raw(path, JsonConvert.SerializeObject(args));
    }
}
