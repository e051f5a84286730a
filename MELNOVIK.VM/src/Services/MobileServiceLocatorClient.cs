/*
 * Fetches the locator JSON from a single address built from the platform's locator base, app id
 * and app version, and returns the mobile service URL and server public key it contains.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Platform;
using System.Threading;
using MELNOVIK.Services;
using System;
using MELNOVIK.AppServices;

namespace MELNOVIK.Services
{
    public class MobileServiceLocatorClient : IMobileServiceLocatorClient
    {
        static string Tag = "MobileServiceLocatorClient";

        public async Task<LocateResp> Locate()
        {
            IPlatform platform = SimpleIoc.Default.GetInstance<IPlatform>();
            ILogger logger = SimpleIoc.Default.GetInstance<ILogger>();

            // The parts are joined with a trailing slash; for example, base B, id A and version
            // 1.0 give B/A/1.0/.
            string locateUri = platform.LocatorBaseAddress + "/" + platform.AppId + "/" + platform.AppVersion + "/";
            logger.Debug(Tag, "LocateUri=" + locateUri);

            var timeoutHandler = new TimeoutHandler
            {

            };
            timeoutHandler.InnerHandler = new CertificateCheckedHandler();

            // HttpClient's timeout is infinite, so only TimeoutHandler can end a slow request.
            var response = await new HttpClient(timeoutHandler)
            {
                Timeout = Timeout.InfiniteTimeSpan,
                MaxResponseContentBufferSize = 65535 // 64K
            }.GetAsync(locateUri);

            // A non-success status throws here, with no retry or fallback.
            response.EnsureSuccessStatusCode();

            var locateRespRaw = await response.Content.ReadAsStringAsync();

            logger.Debug(Tag, "LocateResp=" + locateRespRaw);

            JObject jObj = (JObject)JsonConvert.DeserializeObject(locateRespRaw);

            // AppVersion is left unset in this result.
            return new LocateResp()
            {
                MobileServiceUrl = jObj["MobileServiceUrl"].ToString(),
                ServerPublicKey = jObj["ServerPublicKey"].ToString()
            };
        }
    }
}
