/*
 * Wraps the live-betting endpoints. Each method awaits the inherited PostFunc with a fixed path
 * under /api/live and returns its typed response, keeping no state of its own.
 */
using MELNOVIK.ServiceModel;
using System.Net.Http;
using System.Threading.Tasks;
using MELNOVIK.ServiceModel.Live;

namespace MELNOVIK.AppServices.Live
{
    public class LiveServiceProxy : ApiServiceClientBase
    {
        /// <summary>
        /// Internal, so only code in this assembly can construct it; the address and HttpClient go
        /// straight to ApiServiceClientBase.
        /// </summary>
        internal LiveServiceProxy(string baseAddress, HttpClient client) : base(baseAddress, client)
        {
            
        }

        public async Task<CreateBetResp> CreateBet(CreateBetArgs request)
        {
            return await PostFunc<CreateBetArgs, CreateBetResp>("/api/live/CreateBet", request);
        }

        public async Task<SellBetResp> SellBet(SellBetArgs request)
        {
            return await PostFunc<SellBetArgs, SellBetResp>("/api/live/SellBet", request);
        }

        /// <summary>
        /// Bulk counterpart of SellBet, taking one SellBetsArgs object rather than an array.
        /// </summary>
        public async Task<SellBetsResp> SellBets(SellBetsArgs request)
        {
            return await PostFunc<SellBetsArgs, SellBetsResp>("/api/live/SellBets", request);
        }
    }
}
