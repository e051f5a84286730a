using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Threading;
using MELNOVIK.AppServices;

namespace MELNOVIK.Droid
{
    /// <summary>
    /// The service factory of 027 with the platform's certificate check on its handler: the handler asks the
    /// process's check (ServicePointManager.ServerCertificateValidationCallback, which the platform sets), as the
    /// managed HttpClientHandler of Xamarin.Android does; with none set, the ordinary validation decides.
    /// </summary>
    public class AndroidApiServiceFactory : ApiServiceFactory
    {
        protected override HttpClient GetHttpClient()
        {
            var handler = new HttpClientHandler
            {
                CookieContainer = _cookieContainer,
                ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                    ServicePointManager.ServerCertificateValidationCallback?.Invoke(request, certificate, chain, errors)
                    ?? errors == SslPolicyErrors.None
            };
            var result = new HttpClient(new TimeoutHandler { InnerHandler = handler });
            result.Timeout = Timeout.InfiniteTimeSpan;
            result.MaxResponseContentBufferSize = 1000000000;
            return result;
        }
    }
}
