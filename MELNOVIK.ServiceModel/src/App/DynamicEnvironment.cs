/*
 * Plain string settings describing an environment: string store, locator URL, name and supported
 * version.
 */
namespace MELNOVIK.ServiceModel.App
{
    public class DynamicEnvironment
    {
        public string StringStore { get; set; }
        public string LocatorUrl { get; set; }
        public string EnvironmentName { get; set; }
        public string SupportedVersion { get; set; }
    }
}
