/*
 * Ignores the given app dictionary and always returns a new breach of type None, with both name
 * fields left null.
 */
using System.Collections.Generic;

namespace MELNOVIK.Platform
{
    public class NoopSecurityChecker: ISecurityChecker
    {
        public DeviceSecurityBreach PerformSecurityChecks(Dictionary<string, string> mallwareApps)
        {
            return new DeviceSecurityBreach 
                { 
                    Type = BreachType.None
                };
        }
    }
}
