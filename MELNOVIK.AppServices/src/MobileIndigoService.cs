using MELNOVIK.Model;
using System;
using System.Net.Http;

namespace MELNOVIK.AppServices
{
    public class MobileIndigoService : ApiServiceClientBase
    {
        internal MobileIndigoService(string baseAddress, HttpClient client) : base(baseAddress, client)
        {
        }

        /// <summary>
        /// Async void, so callers get no task and cannot await it or learn whether the post
        /// succeeded.
        /// </summary>
        public async void registerAppEvent<T>(T request)
        {
            try
            {
                // The empty path posts to the endpoint URL given at construction exactly.
                await PostAction("", request);
            }
            catch (Exception)
            {
                // App event registration is best-effort; failures must not escape an async void method.
            }
        }
    }
}
