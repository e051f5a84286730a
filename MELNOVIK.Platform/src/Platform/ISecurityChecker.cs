using System.Collections.Generic;

namespace MELNOVIK.Platform
{
    /// <summary>
    /// Checks the device for what makes it unsafe to bet on (rooted, debugger, malware apps by
    /// package name); BreachType.None when nothing is found.
    /// </summary>
    public interface ISecurityChecker
    {
        DeviceSecurityBreach PerformSecurityChecks(Dictionary<string, string> mallwareApps);
    }
}
