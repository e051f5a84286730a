using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.StandIn;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.ServiceModel.App;
using MELNOVIK.Services;
using MELNOVIK.StandIn;
using MELNOVIK.ValneRia.Droid;
using Xunit;

namespace MELNOVIK.Android.Tests
{
    /// <summary>
    /// One collection, so the tests run one at a time (the container, the service address and the device settings are
    /// the process's). The fixture trusts the stand-in server's CA the ordinary .NET way (CurrentUser\Root, removed
    /// afterwards) and starts the app's Android side as a head does: the project's MELNOVIK.Droid.MainActivity is
    /// created and its OnCreate run by the framework (Forms.Init, the platform services), and the head's
    /// registrations (ISecurityChecker, IGeoComplyService over GeoComplyDroidService with a LogcatLogger) are made;
    /// StringService and InteractionService are registered as MELNOVIK.App's App does.
    /// </summary>
    [CollectionDefinition(Name)]
    public sealed class AndroidCollection : ICollectionFixture<AndroidFixture>
    {
        public const string Name = "android";
    }

    public sealed class AndroidFixture : IDisposable
    {
        public string CertDir { get; } = Directory.CreateTempSubdirectory("melnovik-android-tests-").FullName;
        private readonly X509Certificate2 _ca;

        public AndroidFixture()
        {
            var first = Task.Run(() => Start()).GetAwaiter().GetResult();
            _ca = X509CertificateLoader.LoadCertificateFromFile(first.CaPath);
            first.DisposeAsync().AsTask().GetAwaiter().GetResult();
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(_ca);
            }

            DeviceSettings.DataDirectory = Directory.CreateTempSubdirectory("melnovik-android-device-").FullName;
            OnMain(() =>
            {
                var framework = new Instrumentation();
                var activity = framework.NewActivity(typeof(MELNOVIK.Droid.MainActivity));
                framework.CallActivityOnCreate(activity, null);
                return Task.FromResult(0);
            });
            SimpleIoc.Default.Register<ISecurityChecker, SecurityChecker>();
            SimpleIoc.Default.Register<IGeoComplyService>(() => new GeoComplyDroidService(new LogcatLogger()));
            SimpleIoc.Default.Register<StringService>();
            SimpleIoc.Default.Register<InteractionService>();
        }

        public Task<StandInServer> Start(params string[] extra)
        {
            var args = new[] { "--urls", "https://127.0.0.1:0", "--CertDir", CertDir, "--Logging:LogLevel:Default=Warning" }
                .Concat(extra).ToArray();
            return StandInServer.StartAsync(args);
        }

        /// <summary>
        /// Runs <paramref name="body"/> on this thread as the app's main thread and runs the main looper until its task
        /// ends; <paramref name="afterTurn"/> runs after each turn of the loop.
        /// </summary>
        public static T OnMain<T>(Func<Task<T>> body, Action afterTurn = null, int timeoutMs = 60000)
        {
            var previous = SynchronizationContext.Current;
            Looper.PrepareMainLooper();
            try
            {
                var task = body();
                var clock = Stopwatch.StartNew();
                while (!task.IsCompleted)
                {
                    if (clock.ElapsedMilliseconds > timeoutMs)
                        throw new TimeoutException("The app did not finish in time.");
                    Looper.MainLooper.Queue.RunOnce(TimeSpan.FromMilliseconds(20));
                    afterTurn?.Invoke();
                }
                return task.GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>The app's start-up with the service (what VmInitializing does): the service host pinned to the
        /// server's key, AppInit and AppAuthenticate; then the player's login. Returns the login response.</summary>
        public static async Task<LoginResp> SignIn(StandInServer server, string user, string password)
        {
            var platform = SimpleIoc.Default.GetInstance<IPlatform>();
            ApiServiceFactory.ServiceBaseAddress = server.Url;
            platform.ServiceHostName = new Uri(server.Url).Host;
            platform.ServiceServerPublicKey = server.ServerPublicKey;
            var factory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            var app = factory.CreateMobileAppService();
            var init = await app.AppInit(new AppInitArgs
            {
                InstallID = "", AppPlatform = AppPlatform.Android, AppVer = platform.AppVersion,
                OsName = "Android", OsNameLong = "Android 13", OsMajorVer = 13, DeviceModel = Build.Model,
            });
            await app.AppAuthenticate(new AppAuthenticateArgs { ChallengeResp = SHA256.HashData(SHA256.HashData(init.ServerChallenge)) });
            return await factory.CreateMobilePlayerService().Login(new LoginArgs { UserName = user, Password = password });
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
}
