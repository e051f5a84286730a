/*
 * Declares the contract for handing out the app's API service clients, along with members that
 * return a CookieCollection and cancel pending requests.
 */
using MELNOVIK.AppServices.Live;
using System.Net;

namespace MELNOVIK.AppServices
{
    public interface IApiServiceFactory
    {
        CookieCollection GetCookies();

        void CancelPendingRequests();

        MobileAppService CreateMobileAppService();

        MobileContestService CreateMobileContestService();

        MobilePlayerService CreateMobilePlayerService();

        MobileCashierService CreateMobileCashierService();

        MobileSportsService CreateMobileSportsService();

        LiveServiceProxy CreateLiveServiceProxy();

        MobileAnalyticsService CreateAnalyticsService();

        /// <summary>
        /// The only creator that takes its endpoint URL as an argument, so the caller chooses this
        /// client's address.
        /// </summary>
        MobileIndigoService CreateIndigoService(string indigoEndPointURL);
    }
}
