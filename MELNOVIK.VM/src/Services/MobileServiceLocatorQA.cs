/*
 * Fetches a fixed JSON list of QA server locations over HTTP and deserializes it into LocateResp
 * entries. Services are resolved from SimpleIoc before the try block, so a resolution failure is
 * not caught, while any request or parsing failure is logged and returned as null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using MELNOVIK.AppServices;
using MELNOVIK.Platform;

namespace MELNOVIK.Services
{
    public class MobileServiceLocatorQA
    {
        private static string Tag = "MobileServiceLocatorQA";
        const string QALocatorURI = "https://media-nj.example/nj-media/mobile/StadiumQAServerConfigurations/StadiumQAServerConfigurations.json";

        public MobileServiceLocatorQA()
        { }

        public async Task<List<LocateResp>> Locate()
            {
            var pform = SimpleIoc.Default.GetInstance<IPlatform>();
            ILogger logger = SimpleIoc.Default.GetInstance<ILogger>();
            HttpClient client = new HttpClient(new TimeoutHandler { InnerHandler = new HttpClientHandler(), DefaultTimeout = TimeSpan.FromSeconds(20) })
                {
                // Disabling HttpClient's own timeout leaves the 20-second handler default as the
                // limit; bodies over 65535 bytes throw and end up as null.
                Timeout = System.Threading.Timeout.InfiniteTimeSpan,
                MaxResponseContentBufferSize = 65535
                };

            try
                {
                logger.Debug(Tag, "QA LocateUri="+ QALocatorURI);
                var response = await client.GetAsync(QALocatorURI);
                // A non-success status throws here, so the catch logs it and returns null.
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync();
                logger.Debug(Tag, "QALocateResp=" + content);
                return JsonConvert.DeserializeObject<List<LocateResp>>(content);
                }
            catch(Exception exc)
                {
                logger.Error(Tag, exc);
                return null;
                }
            }

        }

}
