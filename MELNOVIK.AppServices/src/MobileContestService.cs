/*
 * Maps contest endpoints under /api/contest onto typed POST calls: active entries, play slips,
 * entry details, creating and submitting sports bets, and standings. Each method only chooses a
 * path and the argument and result types. The internal constructor limits creation to this
 * assembly.
 */
using MELNOVIK.ServiceModel.Contests;
using System.Net.Http;
using System.Threading.Tasks;

namespace MELNOVIK.AppServices
{
    public class MobileContestService : ApiServiceClientBase
    {
        internal MobileContestService(string baseAddress, HttpClient client) : base(baseAddress, client)
        {
        }

        public async Task<GetActiveEntriesResp> GetActiveEntries()
        {
            return await PostFunc<GetActiveEntriesResp>("/api/contest/GetActiveEntries");
        }
        
        public async Task<GetSportsPlaySlipResp> GetSportsPlaySlip(GetPlaySlipArgs request)
        {
            return await PostFunc<GetPlaySlipArgs, GetSportsPlaySlipResp>("/api/contest/GetSportsPlaySlip", request);
        }

        public async Task<GetEntryDetailsResp> GetEntryDetails(GetEntryDetailsArgs request)
        {
            return await PostFunc<GetEntryDetailsArgs, GetEntryDetailsResp>("/api/contest/GetEntryDetails", request);
        }

        /// <summary>
        /// Creating and submitting a bet are separate requests with their own argument and result
        /// types. This client keeps no state linking the two.
        /// </summary>
        public async Task<CreateSportsBetResp> CreateSportsBet(CreateSportsBetArgs request)
        {
            return await PostFunc<CreateSportsBetArgs, CreateSportsBetResp>("/api/contest/CreateSportsBet", request);
        }
        public async Task<SubmitSportsBetResp> SubmitSportsBet(SubmitSportsBetArgs request)
        {
            return await PostFunc<SubmitSportsBetArgs, SubmitSportsBetResp>("/api/contest/SubmitSportsBet", request);
        }
        /// <summary>
        /// The list call sends no body, while GetStandings posts a GetStandingsArgs body.
        /// </summary>
        public async Task<GetStandingsListResp> GetStandingsList()
        {
            return await PostFunc<GetStandingsListResp>("/api/contest/GetStandingsList");
        }
        
        public async Task<GetStandingsResp> GetStandings(GetStandingsArgs request)
        {
            return await PostFunc<GetStandingsArgs, GetStandingsResp>("/api/contest/GetStandings", request);
        }
    }
}
