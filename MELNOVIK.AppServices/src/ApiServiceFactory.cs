/*
 * Builds one HttpClient per factory and gives that same instance, with the static base address, to
 * every service client it creates. Cookies, cancellation and handler settings are therefore shared
 * by all of them. ServiceBaseAddress must be set before creating services or reading cookies. The
 * Indigo service is the one exception: it takes its own endpoint.
 */
using MELNOVIK.AppServices.Live;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace MELNOVIK.AppServices
{
    public class ApiServiceFactory : IApiServiceFactory
    {
        /// <summary>
        /// Static, so every factory instance shares it. While it is null, GetCookies throws
        /// ArgumentNullException from the Uri constructor.
        /// </summary>
        public static string ServiceBaseAddress { get; set; }

        private readonly HttpClient _client;
        protected readonly CookieContainer _cookieContainer = new CookieContainer();

        public ApiServiceFactory()
        {
            // Calls a virtual method from the constructor. An override runs before any derived
            // constructor body, though _cookieContainer is already initialized by then.
            _client = GetHttpClient();
        }

        protected virtual HttpClient GetHttpClient()
        {
            var result = new HttpClient(new TimeoutHandler { InnerHandler = new CertificateCheckedHandler { CookieContainer = _cookieContainer } });
            // Turns off the client's own timeout, leaving any time limit to the handler chain.
            // Response buffering is capped at one billion bytes.
            result.Timeout = Timeout.InfiniteTimeSpan;
            result.MaxResponseContentBufferSize = 1000000000;
            return result;
        }

        public CookieCollection GetCookies()
        {
            return _cookieContainer.GetCookies(new Uri(ServiceBaseAddress));
        }

        public void CancelPendingRequests()
        {
            // Cancels the in-flight requests of every service this factory created, since they all
            // share this client.
            _client.CancelPendingRequests();
        }

        public MobileAppService CreateMobileAppService()
        {
            return new MobileAppService(ServiceBaseAddress, _client);
        }

        public MobileContestService CreateMobileContestService()
        {
            return new MobileContestService(ServiceBaseAddress, _client);
        }

        public MobilePlayerService CreateMobilePlayerService()
        {
            return new MobilePlayerService(ServiceBaseAddress, _client);
        }

        public MobileCashierService CreateMobileCashierService()
        {
            return new MobileCashierService(ServiceBaseAddress, _client);
        }

        public MobileSportsService CreateMobileSportsService()
        {
            return new MobileSportsService(ServiceBaseAddress, _client);
        }

        public LiveServiceProxy CreateLiveServiceProxy()
        {
            return new LiveServiceProxy(ServiceBaseAddress, _client);
        }

        public MobileAnalyticsService CreateAnalyticsService()
        {
            return new MobileAnalyticsService(ServiceBaseAddress, _client);
        }

        public MobileIndigoService CreateIndigoService(string indigoEndPointURL)
        {
            return new MobileIndigoService(indigoEndPointURL, _client);
        }
    }
}
