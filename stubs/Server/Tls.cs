using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace MELNOVIK.StandIn
{
    /// <summary>
    /// The server certificate and what the locator reports about it. By default a local CA
    /// (CertDir/ca.crt + ca.key, made once and reused while valid) signs a new RSA-2048 server
    /// certificate for 127.0.0.1, ::1 and localhost at every start (CertDir/server.crt).
    /// A client on this machine trusts ca.crt the ordinary way (SSL_CERT_FILE/SSL_CERT_DIR, the
    /// system store, or .NET's CurrentUser\Root store); nothing here skips validation.
    /// </summary>
    internal sealed class Tls
    {
        public X509Certificate2 ServerCertificate { get; private set; }
        public string CaPath { get; private set; }

        /// <summary>
        /// The pinned key, in the format of the app's LocatorServerPublicKey (MELNOVIK.App's App.xaml.cs) and
        /// of X509Certificate.GetPublicKeyString(): hex of the DER PKCS#1 RSAPublicKey
        /// (3082010a0282010100...0203010001), written lowercase.
        /// </summary>
        public string ServerPublicKeyHex => Convert.ToHexStringLower(ServerCertificate.GetPublicKey());

        public static Tls Load(StandInOptions options)
        {
            Directory.CreateDirectory(options.CertDir);
            if (!string.IsNullOrEmpty(options.CertPath))
            {
                var given = X509CertificateLoader.LoadPkcs12FromFile(options.CertPath, options.CertPassword);
                if (!given.HasPrivateKey || given.GetRSAPublicKey() == null)
                    throw new InvalidOperationException("--CertPath must be a PFX with an RSA key and its private key (the app pins an RSA public key).");
                return new Tls { ServerCertificate = given, CaPath = options.CaPath };
            }

            var caCrt = Path.Combine(options.CertDir, "ca.crt");
            var caKey = Path.Combine(options.CertDir, "ca.key");
            using var ca = LoadOrCreateCa(caCrt, caKey);
            var server = CreateServerCertificate(ca);
            File.WriteAllText(Path.Combine(options.CertDir, "server.crt"), server.ExportCertificatePem() + "\n");
            return new Tls { ServerCertificate = server, CaPath = caCrt };
        }

        private static X509Certificate2 LoadOrCreateCa(string crtPath, string keyPath)
        {
            if (File.Exists(crtPath) && File.Exists(keyPath))
            {
                var existing = X509Certificate2.CreateFromPemFile(crtPath, keyPath);
                if (existing.NotAfter > DateTime.Now.AddDays(30))
                    return existing;
                existing.Dispose();
            }

            using var key = RSA.Create(2048);
            var req = new CertificateRequest("CN=MELNOVIK stand-in local CA, O=MELNOVIK stand-in", key,
                HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, true, 0, true));
            req.CertificateExtensions.Add(new X509KeyUsageExtension(
                X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
            var ca = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddMinutes(-5), DateTimeOffset.UtcNow.AddYears(5));

            // The key file is written first and readable by its owner only.
            File.WriteAllText(keyPath, key.ExportPkcs8PrivateKeyPem() + "\n");
            if (!OperatingSystem.IsWindows())
                File.SetUnixFileMode(keyPath, UnixFileMode.UserRead | UnixFileMode.UserWrite);
            File.WriteAllText(crtPath, ca.ExportCertificatePem() + "\n");
            return ca;
        }

        private static X509Certificate2 CreateServerCertificate(X509Certificate2 ca)
        {
            using var key = RSA.Create(2048);
            var req = new CertificateRequest("CN=127.0.0.1, O=MELNOVIK stand-in", key,
                HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var san = new SubjectAlternativeNameBuilder();
            san.AddIpAddress(IPAddress.Loopback);
            san.AddIpAddress(IPAddress.IPv6Loopback);
            san.AddDnsName("localhost");
            req.CertificateExtensions.Add(san.Build(false));
            req.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
            req.CertificateExtensions.Add(new X509KeyUsageExtension(
                X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
            req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
            req.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(ca, true, false));

            var serial = RandomNumberGenerator.GetBytes(16);
            serial[0] &= 0x7f;
            var notAfter = DateTimeOffset.UtcNow.AddDays(90);
            if (notAfter > ca.NotAfter) notAfter = ca.NotAfter;
            using var signed = req.Create(ca, DateTimeOffset.UtcNow.AddMinutes(-5), notAfter, serial);
            using var withKey = signed.CopyWithPrivateKey(key);
            // A PKCS#12 round trip gives a certificate whose key SslStream can use on every platform.
            return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null);
        }
    }
}
