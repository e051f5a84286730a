using System.Collections.Generic;
using Foundation;
using MELNOVIK.Platform;
using UIKit;

namespace MELNOVIK.iOS
{
    /// <summary>
    /// The device check on iOS: a jailbroken phone (Cydia installed, so its cydia:// URLs open) is
    /// a breach. iOS apps cannot list the other apps, so the list of remote-control apps by package
    /// name does not apply here.
    /// </summary>
    public class SecurityChecker : ISecurityChecker
    {
        public DeviceSecurityBreach PerformSecurityChecks(Dictionary<string, string> mallwareApps)
        {
            if (UIApplication.SharedApplication.CanOpenUrl(new NSUrl("cydia://package/com.example.package")))
            {
                return new DeviceSecurityBreach { Type = BreachType.Jailbroken };
            }
            return new DeviceSecurityBreach { Type = BreachType.None };
        }
    }
}
