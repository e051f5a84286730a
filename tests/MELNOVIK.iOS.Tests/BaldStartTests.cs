/*
 * Launches the iOS app through its delegate with no backend and checks where start-up ends. A
 * fresh temporary data directory is set before launch, and FinishedLaunching and OnActivated are
 * called in the order iOS uses. The main run loop is then pumped until the initializing page is on
 * top and the connection-error alert is shown. The test checks the services that the shared and
 * iOS layers registered. Whatever the outcome, it restores the earlier synchronization context and
 * removes the directory.
 */
using System;
using System.IO;
using System.Threading;
using Foundation;
using GalaSoft.MvvmLight.Ioc;
using iOS.StandIn;
using MELNOVIK.iOS;
using MELNOVIK.iOS.Controls;
using MELNOVIK.Platform;
using MELNOVIK.ValneRia.iOS;
using MELNOVIK.Views;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace MELNOVIK.iOS.Tests
{
    public class BaldStartTests
    {
        /// <summary>Starts Bald the way iOS starts an app: its delegate's FinishedLaunching on the main thread, then
        /// the main run loop. With no backend, the start-up shows the initializing page and, when the locator
        /// cannot be reached, the connection error.</summary>
        [Fact]
        public void Bald_starts_through_FinishedLaunching_and_reaches_the_initializing_page()
        {
            // A new GUID per run keeps the data directory from being shared with earlier runs.
            var data = Path.Combine(Path.GetTempPath(), "melnovik-ios-" + Guid.NewGuid().ToString("N"));
            DeviceSettings.DataDirectory = data;
            // The context that is current before MainThread.Prepare is kept so that finally can
            // put it back.
            var previousContext = SynchronizationContext.Current;
            MainThread.Prepare();
            try {
                var app = UIApplication.SharedApplication;
                var appDelegate = new Bald.iOS.AppDelegate();
                app.Delegate = appDelegate;
                Assert.True(appDelegate.FinishedLaunching(app, new NSDictionary()));
                appDelegate.OnActivated(app);

                Assert.IsType<Bald.App>(Xamarin.Forms.Application.Current);
                Assert.Equal(Device.iOS, Device.RuntimePlatform);
                Assert.Same(appDelegate.Window, app.KeyWindow);
                var platform = Assert.IsType<PlatformRenderer>(appDelegate.Window.RootViewController).Platform;
                Assert.IsType<MainPage>(platform.Application.MainPage);

                // Pumps the main run loop in 0.1 s steps for up to 60 s; the assertions below
                // report which condition was not met.
                var deadline = DateTime.UtcNow + TimeSpan.FromSeconds(60);
                while (DateTime.UtcNow < deadline && !(platform.TopPage is InitializingPage && platform.PresentedAlert != null))
                    NSRunLoop.Main.RunUntil(NSDate.FromTimeIntervalSinceNow(0.1));

                Assert.IsType<InitializingPage>(platform.TopPage);
                var alert = platform.PresentedAlert;
                Assert.NotNull(alert);
                var resources = Xamarin.Forms.Application.Current.Resources;
                // Title and message are compared with the app resources under these keys rather
                // than with fixed text, and the alert offers only OK.
                Assert.Equal(resources["Network.ConnectionError"] as string, alert.Title);
                Assert.Equal(resources["Network.ConnectionErrorDescription"] as string, alert.Message);
                Assert.Equal(new[] { "OK" }, Array.ConvertAll(alert.Actions, a => a.Title));

                // What the base and the head registered.
                Assert.IsType<PlatformiOS>(SimpleIoc.Default.GetInstance<IPlatform>());
                Assert.IsType<GeoComplyServiceIos>(SimpleIoc.Default.GetInstance<IGeoComplyService>());
                Assert.IsType<NoopBeaconService>(SimpleIoc.Default.GetInstance<IBeaconService>());
                Assert.IsType<MELNOVIK.iOS.SecurityChecker>(SimpleIoc.Default.GetInstance<ISecurityChecker>());
                Assert.IsType<iOSKeyboardHelper>(DependencyService.Get<MELNOVIK.IKeyboardHelper>());
                Assert.IsType<MoreDeviceInfoService>(DependencyService.Get<IMoreDeviceInfo>());
                Assert.Equal("mobilelocator.locator.example", SimpleIoc.Default.GetInstance<IPlatform>().LocatorHostName);
            } finally {
                SynchronizationContext.SetSynchronizationContext(previousContext);
                // A directory that cannot be deleted is left in place without failing the test.
                try { Directory.Delete(data, true); } catch (IOException) { }
            }
        }
    }
}
