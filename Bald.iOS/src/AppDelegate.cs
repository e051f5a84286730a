using Foundation;
using MELNOVIK.iOS;
using MELNOVIK.Platform;
using MELNOVIK.ValneRia.iOS;
using UIKit;

namespace Bald.iOS
{
    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to application events from iOS.
    [Register("AppDelegate")]
    public class AppDelegate : AppDelegateBase
    {
        protected override void OnLoadApplication()
        {
            // Base loading runs first, so the registrations below are added after it finishes.
            base.OnLoadApplication();

            // Factories defer construction, so these platform services are only created when the
            // shared code resolves them.
            Container.Register<IGeoComplyService>(() => new GeoComplyServiceIos());
            Container.Register<IBeaconService>(() => new NoopBeaconService());
        }
    }
}
