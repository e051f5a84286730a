using System;
using System.Collections.Generic;
using System.Linq;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Sports;
using Microsoft.AspNetCore.Builder;

namespace MELNOVIK.StandIn
{
    /// <summary>
    /// Parlay cards: the cards on offer (ListCards), one card with its definition (GetCard) and the
    /// quote for the lines picked on it (CreateCardBet). A card sells nothing here (the app's place
    /// button stays off), so no route moves money.
    /// </summary>
    internal static class Cards
    {
        public static void Map(WebApplication app)
        {
            app.Post<NoArgs>("/api/sports/ListCards", Need.Player, (c, _) => new ListCardsResp
            {
                Cards = c.Store.CardsOnOffer.Select(r => new Card
                {
                    CardId = r.Card.CardId, Description = r.Card.Description, CardDefName = r.Card.CardDefName, CardClass = r.Card.CardClass,
                }).ToList(),
            });
            // The body is a bare number, the card's id.
            app.Post<int>("/api/sports/GetCard", Need.Player, (c, id) =>
            {
                var (card, definition) = Find(c.Store, id);
                foreach (var g in card.Games)
                    g.IsGameOpen = g.GameDate > c.Now;
                return new GetCardResp { Card = card, CardDefinition = definition };
            });
            app.Post<CreateCardBetArgs>("/api/sports/CreateCardBet", Need.Player, (c, a) => Quote(c.Store, a.Required(), c.Now));
        }

        private static (Card Card, CardDefinition Definition) Find(Store store, int cardId)
            => store.CardsOnOffer.FirstOrDefault(r => r.Card.CardId == cardId) is { Card: not null } r ? r
                : throw new Fault(ApiFaultReason.GameOrPropNotOffered, $"Card {cardId} is not on offer.");

        /// <summary>
        /// The quote for the lines picked: between the definition's minimum and maximum selections, on
        /// distinct games unless the game allows the hookup; odds from the pay table's all-win row for
        /// that many selections; risk from the definition's minimum to the lowest line limit picked (that
        /// selection is the limiting one); win up to the definition's maximum payout. A line whose points
        /// moved or whose game has started carries the error on its selection.
        /// </summary>
        public static CreateCardBetResp Quote(Store store, CreateCardBetArgs a, DateTime now)
        {
            var (card, definition) = Find(store, a.CardId);
            var picks = (a.Selections ?? Enumerable.Empty<CardSelectionArgs>()).Select(s =>
            {
                var game = card.Games.FirstOrDefault(g => g.Lines.Any(l => l.GameNumber == s.GameNumber))
                    ?? throw new Fault(ApiFaultReason.GameOrPropNotOffered, $"Number {s.GameNumber} is not on this card.");
                return (Args: s, Game: game, Line: game.Lines.First(l => l.GameNumber == s.GameNumber));
            }).ToList();

            if (picks.Count < definition.MinSelections || picks.Select(p => p.Game).Distinct().Count() < definition.MinDistinctGames)
                throw new Fault(ApiFaultReason.InvalidMinGameCount,
                    $"At least {definition.MinSelections} selections on {definition.MinDistinctGames} different games are required.");
            if (picks.Count > definition.MaxSelections)
                throw new Fault(ApiFaultReason.MaxSelectionsExceeded, $"At most {definition.MaxSelections} selections are allowed.");
            foreach (var same in picks.GroupBy(p => p.Game).Where(g => g.Count() > 1))
            {
                var plays = same.Select(p => p.Line.Play).OrderBy(p => p).ToList();
                if (plays.Count > 2 || (same.Key.HookupFlags & Hookup(plays[0], plays[1])) == 0)
                    throw new Fault(ApiFaultReason.ConflictingSelections, $"These selections cannot be combined on {same.Key.GameHeading}.");
            }
            var odds = definition.Odds.FirstOrDefault(o => o.Enabled && o.NumSelections == picks.Count && o.NumWins == picks.Count)
                ?? throw new Fault(ApiFaultReason.InvalidMultipleSelectionCount, $"The card pays nothing for {picks.Count} selections.");

            var selections = picks.Select(p => new CardSelection
            {
                GameNumber = p.Line.GameNumber,
                Heading = p.Game.GameHeading,
                GameDescription = p.Game.GameDesc,
                Description = p.Line.Play is GamePlay.Over or GamePlay.Under
                    ? $"{p.Line.GameNumber}. {p.Line.Play.ToString().ToUpperInvariant()} {CardLine.PointsToTotal(p.Line.Points)}"
                    : $"{p.Line.GameNumber}. {p.Line.Description} {CardLine.PointsToSpread(p.Line.Points)}",
                Points = p.Line.Points,
                ExclusiveOf = p.Line.Play is GamePlay.Over or GamePlay.Under ? "OU" : "HCAP",
                MaxBet = p.Line.MaxBet,
                Errors = p.Game.GameDate <= now
                    ? new List<ApiFault2> { new ApiFault2 { Reason = ApiFaultReason.GameStarted } }
                    : p.Line.Points != p.Args.ExpectedPoints
                        ? new List<ApiFault2> { new ApiFault2 { Reason = ApiFaultReason.Card_PointsChanged,
                            Properties = new Dictionary<string, object> { ["OldPoints"] = p.Args.ExpectedPoints, ["NewPoints"] = p.Line.Points } } }
                        : null,
            }).ToList();
            var limiting = selections.OrderBy(s => s.MaxBet).First();
            limiting.IsLimitingSelection = true;

            return new CreateCardBetResp
            {
                MinimumRiskAmount = definition.MinRisk,
                MaximumRiskAmount = limiting.MaxBet,
                MaximumWinAmount = definition.MaxPayout,
                Odds = odds.Odds,
                Selections = selections,
            };
        }

        /// <summary>The hookup flag that lets two plays (in enum order) of one game stand together.</summary>
        private static AllowedGameHookupFlags Hookup(GamePlay a, GamePlay b) => (a, b) switch
        {
            (GamePlay.VSpread, GamePlay.HSpread) => AllowedGameHookupFlags.VpsHps,
            (GamePlay.VSpread, GamePlay.Over) => AllowedGameHookupFlags.VpsOver,
            (GamePlay.VSpread, GamePlay.Under) => AllowedGameHookupFlags.VpsUnder,
            (GamePlay.HSpread, GamePlay.Over) => AllowedGameHookupFlags.HpsOver,
            (GamePlay.HSpread, GamePlay.Under) => AllowedGameHookupFlags.HpsUnder,
            (GamePlay.Over, GamePlay.Under) => AllowedGameHookupFlags.OverUnder,
            _ => 0,
        };

        // ---------------------------------------------------------------------------------------
        // Seeded card 501, "Pro Football Parlay Card": six games a few days ahead, each with both
        // spreads and the total (numbers 1-24); pick 3 to 6 lines on at least 3 games, one per game.
        // Pays (to 1): 3 of 3: 6, 4 of 4: 10, 5 of 5: 20, 6 of 6: 40, 5 of 6: 2; ties lose; risk 2.00
        // up to the lowest line limit (100.00, game 4's lines 50.00); win up to 5,000.00.
        // ---------------------------------------------------------------------------------------
        public static void Seed(Store store)
        {
            var kickoff = DateTime.UtcNow.Date.AddDays(3).AddHours(17);
            var games = new[]
            {
                ("Buffalo", "New York", 3.5f, 44.5f), ("Miami", "New England", -1.5f, 41.0f), ("Denver", "Kansas City", 6.5f, 47.5f),
                ("Detroit", "Green Bay", 0f, 49.5f), ("Dallas", "Philadelphia", 2.5f, 45.5f), ("Seattle", "San Francisco", 4.0f, 43.5f),
            }.Select((g, i) =>
            {
                int n = i * 4 + 1;
                decimal max = i == 3 ? 50m : 100m;
                CardLine Line(GamePlay play, int num, float points, string desc, bool home = false)
                    => new CardLine { Play = play, GameNumber = num, Points = points, Description = desc, IsHome = home, Enabled = true, MaxBet = max, AggLimitBetAmount = 10 * max };
                return new CardGame
                {
                    GameId = 9001 + i, IsGameOpen = true, LeagueDesc = "NFL", GameHeading = $"{g.Item1} @ {g.Item2}",
                    GameDesc = $"NFL - {kickoff.AddHours(i / 3 * 3.5):MMM d hh:mm tt}", GameDate = kickoff.AddHours(i / 3 * 3.5),
                    Lines = new List<CardLine>
                    {
                        Line(GamePlay.VSpread, n, g.Item3, g.Item1), Line(GamePlay.HSpread, n + 1, -g.Item3, g.Item2, true),
                        Line(GamePlay.Over, n + 2, g.Item4, "Over"), Line(GamePlay.Under, n + 3, g.Item4, "Under"),
                    },
                };
            }).ToList();
            CardDefOdds Pays(byte sel, byte wins, double odds, bool enabled = true)
                => new CardDefOdds { CardDefinitionId = 50, NumSelections = sel, NumWins = wins, NumLosses = (byte)(sel - wins), Odds = odds, Enabled = enabled };
            store.CardsOnOffer.Add((
                new Card { CardId = 501, Description = "Sunday games, week 2", CardDefName = "Pro Football Parlay Card", CardClass = CardClass.Selections, Games = games },
                new CardDefinition
                {
                    CardDefinitionId = 50, CardClass = CardClass.Selections, Name = "Pro Football Parlay Card", MaxPayout = 5000m, MinRisk = 2m,
                    MinSelections = 3, MaxSelections = 6, MinDistinctGames = 3, TieBehavior = TieBehavior.Lose, OddsPresentation = PayTablePresentation.To1,
                    RulesText = "Pick 3 to 6 selections, one per game.\r\nAll selections must win, except where the pay table says otherwise.\r\n"
                        + "Ties lose.\r\nPoints are fixed when the bet is placed; a game that does not start by its date makes the card no action.",
                    GameTypes = new List<CardDefGameType> { new CardDefGameType { CardDefinitionId = 50, GameTypeId = 1, MaxRisk = 100m } },
                    Odds = new List<CardDefOdds> { Pays(3, 3, 6), Pays(4, 4, 10), Pays(5, 5, 20), Pays(6, 6, 40), Pays(6, 5, 2), Pays(6, 4, 0.5, false) },
                    Credits = new List<CardDefCredit>(),
                }));
        }
    }
}
