using System.Collections.Generic;
using Android.Content.PM;
using Android.OS;

namespace MELNOVIK.Platform
{
    /// <summary>
    /// Checks what the device reports: a rooted system image (Build.Tags carries "test-keys"), a debugger
    /// attached to the app, and installed packages on the service's malware list (package name to app name).
    /// The periodic checks pass no list; the last list given is used for them.
    /// </summary>
    public class SecurityChecker : ISecurityChecker
    {
        private Dictionary<string, string> _malwareApps = new Dictionary<string, string>();

        public DeviceSecurityBreach PerformSecurityChecks(Dictionary<string, string> mallwareApps)
        {
            if (mallwareApps != null)
                _malwareApps = new Dictionary<string, string>(mallwareApps);

            if (IsRooted())
                return new DeviceSecurityBreach { Type = BreachType.Rooted };

            if (Debug.IsDebuggerConnected)
                return new DeviceSecurityBreach { Type = BreachType.DebuggerAttached };

            var packageManager = Android.App.Application.Context.PackageManager;
            foreach (var package in packageManager.GetInstalledPackages(PackageInfoFlags.None))
            {
                if (package.PackageName != null && _malwareApps.TryGetValue(package.PackageName, out var appName))
                {
                    return new DeviceSecurityBreach
                    {
                        Type = BreachType.RemoteControlInstalled,
                        PackageName = package.PackageName,
                        MalwareAppName = appName
                    };
                }
            }

            return new DeviceSecurityBreach { Type = BreachType.None };
        }

        private static bool IsRooted()
        {
            var tags = Build.Tags;
            return tags != null && tags.Contains("test-keys");
        }
    }
}
