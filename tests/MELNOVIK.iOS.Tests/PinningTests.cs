using System;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MELNOVIK.iOS;
using Xunit;

namespace MELNOVIK.iOS.Tests
{
    public class PinningTests
    {
        static X509Certificate2 NewCertificate(string host)
        {
            using (var rsa = RSA.Create(2048)) {
                var request = new CertificateRequest("CN=" + host, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
            }
        }

        [Fact]
        public void A_pinned_host_needs_its_key_in_any_case_and_other_hosts_need_a_trusted_chain()
        {
            using (var locator = NewCertificate("locator.test"))
            using (var service = NewCertificate("service.test")) {
                var platform = new PlatformiOS {
                    LocatorHostName = "locator.test",
                    LocatorServerPublicKey = locator.GetPublicKeyString().ToUpperInvariant(),
                    ServiceHostName = "service.test",
                    ServiceServerPublicKey = Convert.ToHexStringLower(service.GetPublicKey()),
                };
                // Hex of the DER PKCS#1 RSAPublicKey: SEQUENCE { modulus, exponent 65537 }.
                Assert.StartsWith("3082010A0282010100", platform.LocatorServerPublicKey);
                Assert.EndsWith("0203010001", platform.LocatorServerPublicKey);

                // The pinned key is trusted in place of the chain, compared without regard to case.
                Assert.True(platform.ValidateServerCertificate("locator.test", locator, null, SslPolicyErrors.RemoteCertificateChainErrors));
                Assert.True(platform.ValidateServerCertificate("SERVICE.test", service, null, SslPolicyErrors.RemoteCertificateChainErrors));
                Assert.True(platform.ValidateServerCertificate(new Uri("https://service.test:5443/api/app/AppInit"), service, null, SslPolicyErrors.None));

                // A pinned host with another key, or with no certificate, is refused even when the chain is trusted.
                Assert.False(platform.ValidateServerCertificate("locator.test", service, null, SslPolicyErrors.None));
                Assert.False(platform.ValidateServerCertificate("service.test", locator, null, SslPolicyErrors.None));
                Assert.False(platform.ValidateServerCertificate("service.test", null, null, SslPolicyErrors.RemoteCertificateNotAvailable));

                // Any other host goes by the system's trust.
                Assert.True(platform.ValidateServerCertificate("other.test", service, null, SslPolicyErrors.None));
                Assert.False(platform.ValidateServerCertificate("other.test", service, null, SslPolicyErrors.RemoteCertificateChainErrors));

                // A host with no key given (the service before the locator has answered) is not pinned.
                platform.ServiceServerPublicKey = null;
                Assert.False(platform.ValidateServerCertificate("service.test", service, null, SslPolicyErrors.RemoteCertificateChainErrors));
                Assert.True(platform.ValidateServerCertificate("service.test", service, null, SslPolicyErrors.None));
            }
        }
    }
}
