using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;
using Android.StandIn;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using MELNOVIK.ValneRia.Droid;
using MELNOVIK.Services;
using PELNEREN.MVVM;
using Xamarin.Forms;
using Xunit;

namespace MELNOVIK.App.Tests
{
    /// <summary>
    /// The minimal Xamarin.Forms platform: the project's MELNOVIK.Droid.MainActivity created and its OnCreate run on
    /// the Android stand-in (Forms.Init, the platform services), and the registrations of a head's static constructor.
    /// </summary>
    public sealed class PlatformFixture
    {
        public PlatformFixture()
        {
            DeviceSettings.DataDirectory = Directory.CreateTempSubdirectory("melnovik-app-tests-").FullName;
            Looper.PrepareMainLooper();
            var framework = new Instrumentation();
            framework.CallActivityOnCreate(framework.NewActivity(typeof(MELNOVIK.Droid.MainActivity)), null);
            SimpleIoc.Default.Register<ISecurityChecker, SecurityChecker>();
            SimpleIoc.Default.Register<IGeoComplyService>(() => new GeoComplyDroidService(new LogcatLogger()));
            SimpleIoc.Default.Register<IBeaconService>(() => new NoopBeaconService());
        }
    }

    /// <summary>The platform is started once for every test class that needs it.</summary>
    [CollectionDefinition("Platform")]
    public sealed class PlatformCollection : ICollectionFixture<PlatformFixture> { }

    [Collection("Platform")]
    public sealed class BrandPagesTests
    {
        [Theory]
        [InlineData(typeof(Belvinia.App))]
        [InlineData(typeof(Bald.App))]
        [InlineData(typeof(Ramp.App))]
        [InlineData(typeof(Landetia.App))]
        public void AppBuildsItsMainPageAndEveryRegisteredPage(Type brandApp)
        {
            // The fixture prepared the looper on the thread that built it, which need not be the
            // one running this case, so it is prepared again before the App is constructed.
            Looper.PrepareMainLooper();
            var app = (Xamarin.Forms.Application)Activator.CreateInstance(brandApp);
            Assert.IsType<MELNOVIK.Views.MainPage>(app.MainPage);

            var navigation = SimpleIoc.Default.GetInstance<INavigationService<ViewKey>>();
            // If the navigation service has no private instance field of this name, GetField
            // returns null and the case fails with a NullReferenceException rather than an
            // assertion.
            var registered = (IDictionary)navigation.GetType()
                .GetField("registeredPages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(navigation);
            Assert.NotEmpty(registered);
            // Each key yields null on success or a message, so one run reports every broken page
            // instead of stopping at the first.
            var failures = registered.Keys.Cast<ViewKey>().Select(key => {
                try {
                    var page = navigation.CreatePageInstance(key);
                    // Fields that XamlG generates for x:Name elements and that are still null
                    // after creation mean the page's XAML did not bind them.
                    var unbound = page.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.GetCustomAttribute<GeneratedCodeAttribute>()?.Tool == "Xamarin.Forms.Build.Tasks.XamlG" && f.GetValue(page) == null)
                        .Select(f => f.Name).ToList();
                    return unbound.Count == 0 ? null : key + ": x:Name not bound: " + string.Join(", ", unbound);
                } catch (Exception e) {
                    // A TargetInvocationException with an inner exception is unwrapped so the page
                    // constructor's own message is reported.
                    return key + ": " + (e is TargetInvocationException { InnerException: { } inner } ? inner : e).Message;
                }
            }).Where(f => f != null).ToList();
            Assert.True(failures.Count == 0, brandApp.FullName + ":\n" + string.Join("\n", failures));
        }
    }
}
