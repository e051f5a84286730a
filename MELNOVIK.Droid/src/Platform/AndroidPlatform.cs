using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using MELNOVIK.Platform;
using Plugin.CurrentActivity;

namespace MELNOVIK.Droid
{
    /// <summary>
    /// The Android IPlatform: the app's id and version from its package, the location permission and service state,
    /// closing the app, and TLS pinning. App hands it the locator's host and key, the locate response the service
    /// host's; a pinned host's certificate must carry its key (the hex of the PKCS#1 RSAPublicKey DER, as
    /// X509Certificate.GetPublicKeyString gives it; compared case-insensitively). The ordinary validation (chain and
    /// name) is never skipped: a host that is not pinned must pass it, and a pinned host must pass it and carry its key.
    /// </summary>
    public class AndroidPlatform : IPlatform
    {
        private readonly Context _context;

        public AndroidPlatform(Context context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public string AppId => _context.PackageName;

        public string AppVersion => _context.PackageManager.GetPackageInfo(_context.PackageName, PackageInfoFlags.None).VersionName;

        public bool NotificationsEnabled => _context.CheckSelfPermission(Android.Manifest.Permission.PostNotifications) == Permission.Granted;

        public string LocatorBaseAddress { get; set; }
        public string LocatorHostName { get; set; }
        public string LocatorServerPublicKey { get; set; }
        public string ServiceHostName { get; set; }
        public string ServiceServerPublicKey { get; set; }

        public bool IsLocationServiceEnabled()
        {
            var locationManager = _context.GetSystemService(Context.LocationService) as LocationManager;
            return locationManager != null
                && (locationManager.IsProviderEnabled(LocationManager.GpsProvider) || locationManager.IsProviderEnabled(LocationManager.NetworkProvider));
        }

        public Task<bool> CheckLocationPermission()
        {
            return Task.FromResult(_context.CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) == Permission.Granted);
        }

        public void CloseApp()
        {
            CrossCurrentActivity.Current.Activity?.Finish();
        }

        /// <summary>
        /// The keys pinned for a host: the locator's and the service's, where the host is theirs.
        /// </summary>
        public IReadOnlyList<string> PinnedKeys(string host)
        {
            var keys = new List<string>();
            if (!string.IsNullOrEmpty(host))
            {
                if (string.Equals(host, LocatorHostName, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(LocatorServerPublicKey))
                    keys.Add(LocatorServerPublicKey);
                if (string.Equals(host, ServiceHostName, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(ServiceServerPublicKey))
                    keys.Add(ServiceServerPublicKey);
            }
            return keys;
        }

        /// <summary>
        /// The server certificate check (a RemoteCertificateValidationCallback; the sender is the request). It fails
        /// on any ordinary validation error, and for a pinned host when the certificate does not carry its key; a
        /// request whose host cannot be told is refused while any host is pinned.
        /// </summary>
        public bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors != SslPolicyErrors.None || certificate == null)
                return false;

            string host = (sender as HttpRequestMessage)?.RequestUri?.Host ?? (sender as WebRequest)?.RequestUri?.Host;
            if (host == null)
                return string.IsNullOrEmpty(LocatorServerPublicKey) && string.IsNullOrEmpty(ServiceServerPublicKey);

            var keys = PinnedKeys(host);
            if (keys.Count == 0)
                return true;

            var key = certificate.GetPublicKeyString();
            return keys.Any(k => string.Equals(k.Trim(), key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
