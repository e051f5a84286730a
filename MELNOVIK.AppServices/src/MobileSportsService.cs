/*
 * Client for the sports endpoints. Every method forwards to the inherited PostFunc with a fixed
 * path under /api/sports, awaits its typed result and keeps no state of its own. The read methods
 * cover league groups, league games, single games with their children, and cards, and several of
 * them have separate Anon paths and argument types. The write methods create selections, bets and
 * card bets, and sell bets. Methods without arguments use the PostFunc overload with one type
 * argument, and the batch methods send arrays.
 */
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Sports;
using System.Net.Http;
using System.Threading.Tasks;

namespace MELNOVIK.AppServices
{
    public class MobileSportsService : ApiServiceClientBase
    {
        /// <summary>
        /// Internal, so only code in this assembly constructs it; the address and HttpClient pass
        /// straight to ApiServiceClientBase.
        /// </summary>
        internal MobileSportsService(string baseAddress, HttpClient client) : base(baseAddress, client)
        {
            
        }    

        public async Task<GetLeagueGroupsResp> GetLeagueGroups()
        {
            return await PostFunc<GetLeagueGroupsResp>("/api/sports/GetLeagueGroups");
        }

        public async Task<GetGamesResp> GetLeagueGames(GetLeagueGamesArgs request)
        {
            return await PostFunc<GetLeagueGamesArgs, GetGamesResp>("/api/sports/GetLeagueGames", request);
        }

        /// <summary>
        /// Anon variant with a distinct path and argument type from GetLeagueGames, though it
        /// returns the same GetGamesResp.
        /// </summary>
        public async Task<GetGamesResp> GetLeagueGamesAnon(GetLeagueGamesAnonArgs request)
        {
            return await PostFunc<GetLeagueGamesAnonArgs, GetGamesResp>("/api/sports/GetLeagueGamesAnon", request);
        }

        public async Task<GetGamesResp> GetGameAndChildren(GetGameAndChildrenArgs request)
        {
            return await PostFunc<GetGameAndChildrenArgs, GetGamesResp>("/api/sports/GetGameAndChildren", request);
        }

        public async Task<GetGamesResp> GetGameAndChildrenAnon(GetGameAndChildrenAnonArgs request)
        {
            return await PostFunc<GetGameAndChildrenAnonArgs, GetGamesResp>("/api/sports/GetGameAndChildrenAnon", request);
        }
        
        /// <summary>
        /// Even a single-game lookup returns GetGamesResp, the type shared with the league and
        /// children queries.
        /// </summary>
        public async Task<GetGamesResp> GetGame(GetGameArgs request)
        {
            return await PostFunc<GetGameArgs, GetGamesResp>("/api/sports/GetGame", request);
        }

        public async Task<CreateSelectionResp> CreateSelection(CreateSelectionArgs request)
        {
            return await PostFunc<CreateSelectionArgs, CreateSelectionResp>("/api/sports/CreateSelection", request);
        }

        /// <summary>
        /// Sends the whole array in one post; the reply is an array of AggregateOperationResp
        /// wrapping CreateSelectionResp rather than a single response.
        /// </summary>
        public async Task<AggregateOperationResp<CreateSelectionResp>[]> CreateSelections(CreateSelectionArgs[] request)
        {
            return await PostFunc<CreateSelectionArgs[], AggregateOperationResp<CreateSelectionResp>[]>("/api/sports/CreateSelections", request);
        }

        public async Task<GeneratePotentialBetsResp> GeneratePotentialBets(GeneratePotentialBetsArgs request)
        {
            return await PostFunc<GeneratePotentialBetsArgs, GeneratePotentialBetsResp>("/api/sports/GeneratePotentialBets", request);
        }

        /// <summary>
        /// Uses the same argument and response types as LiveServiceProxy.CreateBet, but posts under
        /// /api/sports instead of /api/live.
        /// </summary>
        public async Task<CreateBetResp> CreateBet(CreateBetArgs request)
        {
            return await PostFunc<CreateBetArgs, CreateBetResp>("/api/sports/CreateBet", request);
        }

        public async Task<AggregateOperationResp<CreateBetResp>[]> CreateBets(CreateBetArgs[] request)
        {
            return await PostFunc<CreateBetArgs[], AggregateOperationResp<CreateBetResp>[]>("/api/sports/CreateBets", request);
        }

        public async Task<SellBetsResp> SellBets(SellBetsArgs request)
        {
            return await PostFunc<SellBetsArgs, SellBetsResp>("/api/sports/SellBets", request);
        }

        public async Task<ListCardsResp> ListCards()
        {
            return await PostFunc<ListCardsResp>("/api/sports/ListCards");
        }

        public async Task<GetCardResp> GetCardAnon(GetCardAnonArgs request)
        {
            return await PostFunc<GetCardAnonArgs, GetCardResp>("/api/sports/GetCardAnon", request);
        }

        /// <summary>
        /// The only method whose body is a bare int rather than an args object; PostFunc receives
        /// cardId directly.
        /// </summary>
        public async Task<GetCardResp> GetCard(int cardId)
        {
            return await PostFunc<int, GetCardResp>("/api/sports/GetCard", cardId);
        }

        public async Task<CreateCardBetResp> CreateCardBet(CreateCardBetArgs request)
        {
            return await PostFunc<CreateCardBetArgs, CreateCardBetResp>("/api/sports/CreateCardBet", request);
        }

        /// <summary>
        /// Sells a single card bet; unlike LiveServiceProxy, this class has no single-bet SellBet,
        /// only the bulk SellBets.
        /// </summary>
        public async Task<SellCardBetResp> SellCardBet(SellCardBetArgs request)
        {
            return await PostFunc<SellCardBetArgs, SellCardBetResp>("/api/sports/SellCardBet", request);
        }
    }
}
