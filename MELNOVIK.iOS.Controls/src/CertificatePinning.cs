using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using MELNOVIK.Platform;

namespace MELNOVIK.iOS
{
    /// <summary>
    /// The TLS pinning rule of the iOS platform. A host is pinned when it is the locator's
    /// (LocatorHostName) or the service's (ServiceHostName) and a key is set for it; its
    /// certificate must then carry that key: the hex of the DER PKCS#1 RSAPublicKey, compared
    /// without regard to case (X509Certificate.GetPublicKeyString gives upper case, the locator
    /// may answer in lower case). The key is trusted in place of the chain, so a pinned host may
    /// use a certificate no authority signed. Any other host needs a certificate the system
    /// trusts (no policy errors).
    /// </summary>
    public static class CertificatePinning
    {
        /// <summary>
        /// The keys pinned for the host; none when the host is not pinned.
        /// </summary>
        public static IReadOnlyList<string> PinnedKeys(IPlatform platform, string host)
        {
            var keys = new List<string>();
            if (platform == null || string.IsNullOrEmpty(host))
                return keys;
            if (string.Equals(host, platform.LocatorHostName, StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrWhiteSpace(platform.LocatorServerPublicKey))
                keys.Add(platform.LocatorServerPublicKey.Trim());
            if (string.Equals(host, platform.ServiceHostName, StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrWhiteSpace(platform.ServiceServerPublicKey))
                keys.Add(platform.ServiceServerPublicKey.Trim());
            return keys;
        }

        public static bool Validate(IPlatform platform, string host, X509Certificate certificate, SslPolicyErrors errors)
        {
            var keys = PinnedKeys(platform, host);
            if (keys.Count == 0)
                return errors == SslPolicyErrors.None;
            if (certificate == null)
                return false;
            var carried = certificate.GetPublicKeyString();
            foreach (var key in keys)
            {
                if (string.Equals(carried, key, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
