using System;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using CoreLocation;
using Foundation;
using MELNOVIK.Platform;
using ObjCRuntime;
using UIKit;

namespace MELNOVIK.iOS
{
    /// <summary>
    /// What the shared code needs from an iPhone: the app's bundle identifier and version, whether
    /// location services are on and the app may use them (asking the user once), closing the app,
    /// and the pinned hosts and keys that ValidateServerCertificate checks TLS certificates against
    /// (CertificatePinning).
    /// </summary>
    public class PlatformiOS : IPlatform
    {
        private CLLocationManager _locationManager;

        public string AppId => NSBundle.MainBundle.BundleIdentifier;

        public string AppVersion => NSBundle.MainBundle.ObjectForInfoDictionary("CFBundleShortVersionString")?.ToString();

        public bool NotificationsEnabled => UIApplication.SharedApplication.IsRegisteredForRemoteNotifications;

        public string LocatorBaseAddress { get; set; }
        public string LocatorHostName { get; set; }
        public string LocatorServerPublicKey { get; set; }
        public string ServiceHostName { get; set; }
        public string ServiceServerPublicKey { get; set; }

        public bool IsLocationServiceEnabled()
        {
            return CLLocationManager.LocationServicesEnabled;
        }

        /// <summary>
        /// True when the app may use the location while in use. The first time, the user is asked
        /// and the answer awaited.
        /// </summary>
        public Task<bool> CheckLocationPermission()
        {
            var status = CLLocationManager.Status;
            if (status != CLAuthorizationStatus.NotDetermined)
                return Task.FromResult(IsAuthorized(status));

            var answer = new TaskCompletionSource<bool>();
            // Kept in a field: the manager must live until the user has answered.
            _locationManager = new CLLocationManager();
            _locationManager.AuthorizationChanged += (sender, e) =>
            {
                if (e.Status != CLAuthorizationStatus.NotDetermined)
                    answer.TrySetResult(IsAuthorized(e.Status));
            };
            _locationManager.RequestWhenInUseAuthorization();
            return answer.Task;
        }

        private static bool IsAuthorized(CLAuthorizationStatus status)
        {
            return status == CLAuthorizationStatus.AuthorizedWhenInUse || status == CLAuthorizationStatus.AuthorizedAlways;
        }

        /// <summary>
        /// iOS has no call to quit; the app sends itself terminateWithSuccess.
        /// </summary>
        public void CloseApp()
        {
            UIApplication.SharedApplication.PerformSelector(new Selector("terminateWithSuccess"), null, 0);
        }

        /// <summary>
        /// The certificate check of the app's HTTPS connections (ServicePointManager's callback): the
        /// pinning rule for the host the sender connects to.
        /// </summary>
        public bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return CertificatePinning.Validate(this, HostOf(sender), certificate, sslPolicyErrors);
        }

        private static string HostOf(object sender)
        {
#pragma warning disable SYSLIB0014 // WebRequest is what the managed handler of Xamarin.iOS passes
            switch (sender)
            {
                case HttpWebRequest request: return request.RequestUri.Host;
                case HttpRequestMessage message: return message.RequestUri?.Host;
                case Uri uri: return uri.Host;
                case string host: return host;
                default: return null;
            }
#pragma warning restore SYSLIB0014
        }
    }
}
