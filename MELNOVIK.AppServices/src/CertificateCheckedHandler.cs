using System.Net;
using System.Net.Http;
using System.Net.Security;

namespace MELNOVIK.AppServices
{
    /// <summary>
    /// An HttpClientHandler that asks the process's certificate check
    /// (ServicePointManager.ServerCertificateValidationCallback, where the platform puts its TLS pinning), as the
    /// managed handler of Xamarin did; .NET's handler does not ask it. With none set, ordinary validation decides.
    /// </summary>
    public class CertificateCheckedHandler : HttpClientHandler
    {
        public CertificateCheckedHandler()
        {
            ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                ServicePointManager.ServerCertificateValidationCallback?.Invoke(request, certificate, chain, errors)
                ?? errors == SslPolicyErrors.None;
        }
    }
}
