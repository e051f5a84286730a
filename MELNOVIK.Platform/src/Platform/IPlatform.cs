using System.Threading.Tasks;

namespace MELNOVIK.Platform
{
    /// <summary>
    /// What the shared code needs from the device: the app's identity, location permission and
    /// service state, closing the app, and the hosts whose TLS certificates are pinned.
    /// </summary>
    public interface IPlatform
    {
        string AppId { get; }
        string AppVersion { get; }
        bool NotificationsEnabled { get; }

        /// <summary>
        /// The locator's address, its host name and the hex DER public key its certificate must
        /// carry.
        /// </summary>
        string LocatorBaseAddress { get; set; }
        string LocatorHostName { get; set; }
        string LocatorServerPublicKey { get; set; }

        /// <summary>
        /// The service host that the locator named and the hex DER public key it gave for it.
        /// </summary>
        string ServiceHostName { get; set; }
        string ServiceServerPublicKey { get; set; }

        bool IsLocationServiceEnabled();
        Task<bool> CheckLocationPermission();
        void CloseApp();
    }
}
