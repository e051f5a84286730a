using MELNOVIK.Model;
using System.Net.Http;

namespace MELNOVIK.AppServices
{
    public class MobileIndigoService : ApiServiceClientBase
    {
        internal MobileIndigoService(string baseAddress, HttpClient client) : base(baseAddress, client)
        {
        }

        public async void registerAppEvent<T>(T request)
        {
            await PostAction("", request);
        }
    }
}
