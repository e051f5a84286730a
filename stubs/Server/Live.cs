// Stand-in for the backend's live (in-play) betting: the seeded live games with their markets, props
// and selections that the live hub (LiveHub.cs) serves, the timer's price and score moves, and the
// routes of MELNOVIK.AppServices' LiveServiceProxy: /api/live/CreateBet (a quote) and /api/live/SellBet (places it).
using System;
using System.Collections.Generic;
using System.Linq;
using EVROLIN.Model;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Alien;
using MELNOVIK.Model.Live;
using MELNOVIK.ServiceModel.Live;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MELNOVIK.StandIn
{
    /// <summary>The live inventory and the hub's connections (under lock(store), as all state).</summary>
    internal sealed class LiveInventory
    {
        public List<Game> Games { get; } = new List<Game>();
        public Dictionary<int, GameProgress> Progress { get; } = new Dictionary<int, GameProgress>();
        public List<Prop> Props { get; } = new List<Prop>();
        public List<PropSelection> Selections { get; } = new List<PropSelection>();
        /// <summary>Hub connections by connection token.</summary>
        public Dictionary<string, HubClient> Clients { get; } = new Dictionary<string, HubClient>();
        /// <summary>How many times the timer has moved the inventory.</summary>
        public int Moves { get; set; }
        public const decimal MinBet = 1m, MaxBet = 500m;

        public Game Game(int gameId) => Games.First(g => g.GameID == gameId);
    }

    internal static class Live
    {
        public static void Map(WebApplication app)
        {
            LiveHub.Map(app);
            app.Post<CreateBetArgs>("/api/live/CreateBet", Need.Player, CreateBet);
            app.Post<SellBetArgs>("/api/live/SellBet", Need.Player, SellBet);
        }

        /// <summary>A quote at the current line, with the stake limits (risk limits above even money, else to-win limits).</summary>
        private static object CreateBet(Call c, CreateBetArgs a)
        {
            var (prop, sel) = Find(c.Store.LiveInventory, a.Required().PropId, a.Position);
            var game = c.Store.LiveInventory.Game(prop.GameID);
            return new CreateBetResp
            {
                GameId = game.GameID, GameTitle = game.Title, LeagueId = game.LeagueID, PropId = prop.PropID,
                PropTitle = prop.PropTitle, PropType = prop.PropType, Market = prop.Market, Points = Points(prop),
                PropStatus = PropStatus.Active, Position = sel.Position, OutcomeName = sel.SelectionName, Odds = sel.Odds,
                OutcomeFrozen = sel.Frozen, MinBetAmount = LiveInventory.MinBet, MaxBetAmount = LiveInventory.MaxBet,
            };
        }

        /// <summary>
        /// Places a live bet: the location check as for sports (an invalid one is answered, not sold), the
        /// line the player saw, the stake limits and the balance; then the in-progress ticket is sold.
        /// </summary>
        private static object SellBet(Call c, SellBetArgs a)
        {
            a.Required();
            var location = c.Location();
            if (!location.IsValid)
                return new SellBetResp { GCC_GeoLocationResponse = location };
            var (prop, sel) = Find(c.Store.LiveInventory, a.PropId, a.Position);
            if (a.Odds != sel.Odds || prop.PropType != PropType.Other && a.Points != prop.Points)
                throw new Fault(ApiFaultReason.LineChanged, "The line has changed.");
            var risk = a.RiskAmount;
            var win = Math.Round(sel.Odds.CalculateToWinAmount(risk), 2);
            var limited = sel.Odds > 2f ? risk : win;
            if (risk <= 0 || risk != Math.Round(risk, 2))
                throw new Fault(ApiFaultReason.InvalidRiskAmount, "The risk amount is not valid.");
            if (limited < LiveInventory.MinBet)
                throw new Fault(ApiFaultReason.MinBetRequired, $"The minimum bet is {LiveInventory.MinBet:0.00}.");
            if (limited > LiveInventory.MaxBet)
                throw new Fault(ApiFaultReason.MaximumBetAmountExceeded, $"The maximum bet is {LiveInventory.MaxBet:0.00}.");
            var p = c.Player;
            if (risk > p.Wallet.Balance)
                throw new Fault(ApiFaultReason.InsufficientFunds, "Your balance is too low for this bet.");

            var game = c.Store.LiveInventory.Game(prop.GameID);
            var bet = new AlienBet
            {
                Heading = game.Title, Desc = $"{prop.PropTitle}: {sel.SelectionName} {Line(prop, sel.Position)}{sel.Odds}".Replace("  ", " "),
                UnitStake = risk, TotalStake = risk, ToWin = win, Stat = AlienBetStat.Pending,
                ShortName = "Live", LongName = "Live betting", Details = new List<AlienBetDetail>(),
            };
            var ticket = c.Store.Sell(p, TicketType.Alien, TicketSubType.InProg, risk, bet, c.Now, inProgress: true);
            bet.Id = ticket.TicketNumber;
            return new SellBetResp
            {
                ETSN = ticket.ETSN, SoldDt = c.Now, RiskAmount = risk, ToWinAmount = win, GameId = game.GameID,
                GameTitle = game.Title, LeagueId = game.LeagueID, PropId = prop.PropID, PropTitle = prop.PropTitle,
                PropType = prop.PropType, Market = prop.Market, Points = Points(prop), Position = sel.Position,
                OutcomeName = sel.SelectionName, Odds = sel.Odds, Balance = Store.Balance(p), GCC_GeoLocationResponse = location,
            };
        }

        private static (Prop, PropSelection) Find(LiveInventory live, int propId, int position)
        {
            var prop = live.Props.FirstOrDefault(p => p.PropID == propId);
            var sel = live.Selections.FirstOrDefault(s => s.PropID == propId && s.Position == position);
            if (prop == null || sel == null)
                throw new Fault(ApiFaultReason.PropositionNoLongerAvailable, "This proposition is no longer available.");
            return (prop, sel);
        }

        private static float? Points(Prop prop) => prop.PropType == PropType.Other ? null : prop.Points;

        /// <summary>The points as the player reads them ("+1.5", "O 5.5"), with a trailing space; empty for other props.</summary>
        private static string Line(Prop prop, int position)
            => prop.PropType == PropType.Spread ? $"{(position == 1 ? prop.Points : -prop.Points):+0.0;-0.0;PK} "
             : prop.PropType == PropType.Total ? $"{prop.Points} " : "";

        // ---------------------------------------------------------------------------------------
        // Seeded live games (README "Live betting"): three sports, five games in play, each with
        // the principal markets the app offers for its sport (one prop each, two or three
        // selections). The timer moves one game at a time, in turn: its prices, and every second
        // move its score.
        // ---------------------------------------------------------------------------------------

        private static readonly (int Id, string Name, SportType Type)[] SeedSports =
        {
            (1, "Basketball", SportType.Basketball), (4, "Soccer", SportType.Soccer), (3, "Hockey", SportType.Hockey),
        };

        private static readonly (int Id, string Name, int Sport)[] SeedLeagues =
        {
            (101, "Continental Basketball League", 1), (401, "Premier Division", 4), (301, "Northern Hockey League", 3),
        };

        private static readonly (int Id, int League, string Away, string AwayShort, string Home, string HomeShort,
            GameProgressStatus Status, string Clock, int AwayScore, int HomeScore)[] SeedGames =
        {
            (9001, 101, "Harbor City Hawks", "HCH", "Lakeside Lions", "LAK", GameProgressStatus.Q2, "05:12", 48, 52),
            (9002, 101, "River Valley Rapids", "RVR", "Summit Peaks", "SUM", GameProgressStatus.Q3, "08:40", 71, 66),
            (9003, 401, "Westport Rovers", "WPR", "Northbridge United", "NBU", GameProgressStatus.H1, "23'", 0, 1),
            (9004, 401, "Eastfield Athletic", "EFA", "Kingsmere Town", "KMT", GameProgressStatus.H2, "61'", 2, 2),
            (9005, 301, "Frostvale Wolves", "FRW", "Ironbay Bears", "IRB", GameProgressStatus.P2, "11:03", 1, 2),
        };

        /// <summary>Per sport: market, segment, prop type, points, title and the decimal odds of positions 1, 2 (and 3).</summary>
        private static readonly (int Sport, MarketType Type, MatchSegment Segment, PropType PropType, float Points, string Title, decimal[] Odds)[] SeedMarkets =
        {
            (1, MarketType.GameLinesTwoWay, MatchSegment.Game, PropType.Spread, 4.5f, "Point Spread", new[] { 1.91m, 1.91m }),
            (1, MarketType.OverUnderTwoWay, MatchSegment.Game, PropType.Total, 214.5f, "Total Points", new[] { 1.87m, 1.95m }),
            (1, MarketType.StraightUpMoneyLine, MatchSegment.Game, PropType.Other, 0f, "Money Line", new[] { 2.40m, 1.60m }),
            (4, MarketType.GameLines, MatchSegment.Match, PropType.Other, 0f, "Match Result", new[] { 3.10m, 2.25m, 3.30m }),
            (4, MarketType.OverUnderTwoWay, MatchSegment.Match, PropType.Total, 2.5f, "Total Goals", new[] { 1.80m, 2.00m }),
            (4, MarketType.HandicapThreeWay, MatchSegment.Match, PropType.Spread, 1f, "Handicap", new[] { 2.05m, 3.40m, 3.50m }),
            (4, MarketType.OverUnderThreeWay, MatchSegment.Match, PropType.Total, 3f, "Total Goals (3-way)", new[] { 2.60m, 1.70m, 4.20m }),
            (4, MarketType.MatchLinesTenMinute, MatchSegment.Match, PropType.Other, 0f, "Next 10 Minutes", new[] { 6.50m, 5.00m, 1.30m }),
            (3, MarketType.StraightUpMoneyLine, MatchSegment.Game, PropType.Other, 0f, "Money Line", new[] { 2.10m, 1.75m }),
            (3, MarketType.OverUnderTwoWay, MatchSegment.Game, PropType.Total, 5.5f, "Total Goals", new[] { 1.95m, 1.87m }),
            (3, MarketType.GameLinesTwoWay, MatchSegment.Game, PropType.Spread, 1.5f, "Puck Line", new[] { 1.70m, 2.15m }),
            (3, MarketType.GameLines, MatchSegment.Match, PropType.Other, 0f, "Regulation Result", new[] { 2.75m, 2.30m, 4.00m }),
        };

        public static LiveInventory Seed(DateTime now)
        {
            var live = new LiveInventory();
            var plain = JsonSerializer.Create();
            foreach (var g in SeedGames)
            {
                var l = SeedLeagues.First(x => x.Id == g.League);
                var s = SeedSports.First(x => x.Id == l.Sport);
                var sport = new Sport { SportID = s.Id, SportName = s.Name, SportOrder = Array.IndexOf(SeedSports, s), SportType = s.Type };
                var soccer = s.Type == SportType.Soccer;
                live.Games.Add(new Game
                {
                    GameID = g.Id, GameStatus = g.Status, Title = $"{g.Away} {(soccer ? "vs" : "at")} {g.Home}", GameDesc = l.Name,
                    AwayTeam = g.Away, AwayShort = g.AwayShort, HomeTeam = g.Home, HomeShort = g.HomeShort,
                    Start = now.AddMinutes(-50), LeagueID = l.Id,
                    League = new League { LeagueID = l.Id, LeagueName = l.Name, LeagueOrder = 1, SportID = s.Id, Sport = sport },
                });
                live.Progress[g.Id] = new GameProgress
                {
                    GameID = g.Id, SportID = s.Id, LeagueID = l.Id, Status = g.Status, AwayScore = g.AwayScore, HomeScore = g.HomeScore,
                    ProgressType = soccer ? GameProgressType.Soccer : s.Type == SportType.Hockey ? GameProgressType.Hockey : GameProgressType.Quarters,
                    StatusText1 = g.Status.ToString(), StatusText2 = g.Clock, Periods = new List<GameProgressPeriod>(),
                };
                var order = 0;
                foreach (var m in SeedMarkets.Where(x => x.Sport == s.Id))
                {
                    var market = new MarketID(s.Type, m.Type, m.Segment);
                    var propId = g.Id * 10 + order;
                    live.Props.Add(JObject.FromObject(new
                    {
                        PropID = propId, GameID = g.Id, m.PropType, Market = market, PropTitle = m.Title, m.Points,
                        PropStatus = PropStatus.Published, Order = order++, DisplayColumns = m.Odds.Length,
                    }, plain).ToObject<Prop>(plain));
                    for (int pos = 1; pos <= m.Odds.Length; pos++)
                        live.Selections.Add(new PropSelection
                        {
                            PropID = propId, Position = pos, GameID = g.Id, Market = market, Odds = new Odds(m.Odds[pos - 1]),
                            SelectionName = pos == 3 ? (m.PropType == PropType.Total ? "Exactly" : "Draw")
                                : m.PropType == PropType.Total ? (pos == 1 ? "Over" : "Under") : pos == 1 ? g.Away : g.Home,
                        });
                }
            }
            return live;
        }

        /// <summary>
        /// One move of the timer: the next game in turn gets new prices on every prop (position 1 and 2
        /// shift apart, alternately up and down) and, every second move, a score; the changes are pushed.
        /// </summary>
        public static void Move(Store store)
        {
            var live = store.LiveInventory;
            var game = live.Games[live.Moves % live.Games.Count];
            var round = live.Moves++ / live.Games.Count;
            var step = round % 2 == 0 ? 0.05m : -0.05m;
            foreach (var sel in live.Selections.Where(s => s.GameID == game.GameID && s.Position < 3))
            {
                sel.Direction = sel.Position == 1 ? Math.Sign(step) : -Math.Sign(step);
                sel.Odds = new Odds(sel.Odds.Decimal + (sel.Position == 1 ? step : -step));
                LiveHub.Push(store, "propSelectionUpdated", sel, c => c.Markets.Contains(sel.Market));
            }
            if (round % 2 == 1)
            {
                var gp = live.Progress[game.GameID];
                var points = game.League.Sport.SportType == SportType.Basketball ? 2 : 1;
                if (round % 4 == 1) gp.HomeScore += points; else gp.AwayScore += points;
                LiveHub.Push(store, "gameProgressUpdated", gp, c => c.Sports.Contains(gp.SportID));
            }
        }
    }
}
