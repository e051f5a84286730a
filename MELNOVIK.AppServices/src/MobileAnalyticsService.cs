/*
 * Exposes three analytics endpoints as typed POST calls over the shared base client: a yes/no
 * query on whether the player may rate the app, and two calls that send a rating or an app-version
 * record and return nothing.
 */
using System.Threading.Tasks;
using System.Net.Http;
using MELNOVIK.ServiceModel.Analytics;

namespace MELNOVIK.AppServices
{
    public class MobileAnalyticsService : ApiServiceClientBase
    {
        public MobileAnalyticsService(string baseAddress, HttpClient client) : base(baseAddress, client)
        {
        }

        public async Task<bool> CanPlayerRateApp()
        {
            return await PostFunc<bool>("/api/analytics/CanPlayerRateApp");
        }

        public async Task PlayerAppRating(PlayerAppRating args)
        {
            await PostAction("/api/analytics/PlayerAppRating", args);
        }

        public async Task PlayerAppVersion_Put(PlayerAppVersion args)
        {
            await PostAction("/api/analytics/PlayerAppVersion_Put", args);
        }
    }
}
