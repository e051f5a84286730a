/*
 * Android Application class that registers this app's platform services in the IoC container while
 * it is being constructed, and supplies the MAUI app built by MauiProgram. The overridden
 * RegisterServices adds GeoComply, no-op beacon and app-tracking services, and AppsFlyer event
 * tracking, then calls the base registrations.
 */
using System;
using Android.App;
using Android.Runtime;
using Microsoft.Maui.Hosting;
using MELNOVIK.Platform;
using MELNOVIK.Ioc;
using MELNOVIK.ViewModels;
using MELNOVIK.Droid;

namespace WelteLin;

[Application(UsesCleartextTraffic = false)]
public class MainApplication : MELNOVIK.Droid.MainApplication
{
    public MainApplication(IntPtr handle, JniHandleOwnership ownership)
        : base(handle, ownership)
    {
        // Called from the constructor, so these registrations precede CreateMauiApp, which the
        // MAUI application calls later in OnCreate.
        RegisterServices();
    }
    protected override MauiApp CreateMauiApp()
    {
        return MauiProgram.CreateMauiApp();
    }
    protected override void RegisterServices()
    {
        // Registered as factories, so each service is built with its logger only when resolved.
        SimpleIoc.Default.Register<MELNOVIK.Platform.IGeoComplyService>(() =>
        {
            var LogcatLogger = new MELNOVIK.Platform.LogcatLogger();
            return new MELNOVIK.ValneRia.Droid.GeoComplyDroidService(LogcatLogger);
        });
        SimpleIoc.Default.Register<MELNOVIK.Platform.IBeaconService>(() =>
        {
            return new MELNOVIK.Platform.NoopBeaconService();
        });
        SimpleIoc.Default.Register<MELNOVIK.Platform.IEventTrackerService, MELNOVIK.AppsFlyer.AppsFlyerBelviniaService>();
        SimpleIoc.Default.Register<MELNOVIK.Platform.IApplicationTrackingService, MELNOVIK.Platform.NoopApplicationTrackingService>();

        // The app-specific registrations above are made before the base ones.
        base.RegisterServices();
    }
}
