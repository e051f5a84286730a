using System;
using System.Collections.Generic;
using System.Net.Http;
using Android.StandIn;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Droid;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel.App;
using MELNOVIK.Services;
using Xunit;

namespace MELNOVIK.Android.Tests
{
    /// <summary>
    /// Rules of the Android platform classes that the jobs rest on: TLS pinning and the device security check.
    /// </summary>
    [Collection(AndroidCollection.Name)]
    public sealed class PlatformRulesTests
    {
        // The production locator key of App.xaml.cs: a key the stand-in server's certificate does not carry.
        private const string OtherKey =
            "3082010A0282010100B14653BF4C827258413F0AAC79A4B9F99F6E79EF778ACC3DAF7859CE61EB64D6205632E6F" +
            "B8D42AA562891629B7A9C1511499C773411C6627F07F812E8229A12926513BDC11A30A7445B4E1017105A5D78FA0" +
            "8431AF2ED7C0F6D8342E2B705236E4773CEC86710D1BA0E6D8E38E7F192E927C6C75BD0E7D350AA454EC9AE6857" +
            "DA3FC89CAFF5EC672BA49281C478BB3543E67924A628F8016E8D642BD5FAB756D18B94E4CBD72DD1BF8701BD7AEE" +
            "821119B2212E7FEC3FB1DBC5E42195D065534B10544CD7EB1E2A82DE64FBDB0C6D097F324ADB245B11202EE036F" +
            "A870615A7FEDDDFCA4655A0009EED1D79F124AB72410BF8BCFB1624AA41852D307DB1ED7B0203010001";

        private readonly AndroidFixture _fixture;

        public PlatformRulesTests(AndroidFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void TLS_pinning_accepts_the_pinned_key_and_refuses_another()
        {
            var platform = SimpleIoc.Default.GetInstance<IPlatform>();
            // The body runs on the prepared main looper, so the continuations of the HTTP calls
            // get pumped; the 0 it returns exists only because OnMain needs a result.
            AndroidFixture.OnMain(async () =>
            {
                // `await using` stops the server when the body ends, even when an assertion
                // throws.
                await using var server = await _fixture.Start();
                var host = new Uri(server.Url).Host;
                ApiServiceFactory.ServiceBaseAddress = server.Url;
                var environment = new MELNOVIK.ViewModels.Environment { LocatorUrl = server.Url + "/msl/local/1.2.0.json" };

                // Pinned to the server's key (given in lower case): the service and the locator are reached.
                platform.ServiceHostName = host;
                // Lower-casing the key checks that the pin comparison ignores hex letter case; the
                // located key is compared case-insensitively below for the same reason.
                platform.ServiceServerPublicKey = server.ServerPublicKey.ToLowerInvariant();
                // A non-null challenge shows that the TLS handshake passed the pin check and the
                // server answered.
                var init = await new ApiServiceFactory().CreateMobileAppService().AppInit(new AppInitArgs { AppPlatform = AppPlatform.Android, AppVer = "1.2.0" });
                Assert.NotNull(init.ServerChallenge);
                var located = await new MobileServiceLocator2Client(environment).Locate();
                Assert.Equal(server.ServerPublicKey, located.ServerPublicKey, ignoreCase: true);

                // Pinned to another key: the same trusted certificate is refused, by the service client and the locator.
                platform.ServiceServerPublicKey = OtherKey;
                // The service client must report the refused pin as HttpRequestException; the
                // locator call only has to throw some exception.
                await Assert.ThrowsAsync<HttpRequestException>(() =>
                    new ApiServiceFactory().CreateMobileAppService().AppInit(new AppInitArgs { AppPlatform = AppPlatform.Android, AppVer = "1.2.0" }));
                await Assert.ThrowsAnyAsync<Exception>(() => new MobileServiceLocator2Client(environment).Locate());

                // Clears both pin settings so the shared IPlatform is unpinned for later tests in
                // the collection.
                platform.ServiceHostName = null;
                platform.ServiceServerPublicKey = null;
                return 0;
            });
        }

        [Fact]
        public void SecurityChecker_reports_rooted_and_malware_from_what_the_device_reports()
        {
            // A fresh checker, so any malware list it keeps from earlier calls comes only from
            // this test.
            var checker = new SecurityChecker();
            // Maps a package name to the display name that a breach reports back.
            var malware = new Dictionary<string, string> { ["com.anydesk.anydeskandroid"] = "AnyDesk" };
            try
            {
                // Baseline: a device that is not rooted and has no packages must report no breach.
                DeviceSettings.Rooted = false;
                DeviceSettings.InstalledPackages.Clear();
                Assert.Equal(BreachType.None, checker.PerformSecurityChecks(malware).Type);

                DeviceSettings.Rooted = true;
                // The rooted flag alone yields Rooted; no listed package is installed at this
                // point.
                Assert.Equal(BreachType.Rooted, checker.PerformSecurityChecks(malware).Type);

                DeviceSettings.Rooted = false;
                // Installing a package that is a key of the list yields RemoteControlInstalled,
                // carrying both the package name and the list's display name.
                DeviceSettings.InstalledPackages.Add("com.anydesk.anydeskandroid");
                var breach = checker.PerformSecurityChecks(malware);
                Assert.Equal(BreachType.RemoteControlInstalled, breach.Type);
                Assert.Equal("com.anydesk.anydeskandroid", breach.PackageName);
                Assert.Equal("AnyDesk", breach.MalwareAppName);
                // The periodic check passes no list: the last one given still applies.
                Assert.Equal(BreachType.RemoteControlInstalled, checker.PerformSecurityChecks(null).Type);
            }
            finally
            {
                // Resets the device flags in finally, so later tests see a clean device even after
                // a failed assertion.
                DeviceSettings.Rooted = false;
                DeviceSettings.InstalledPackages.Clear();
            }
        }
    }
}
