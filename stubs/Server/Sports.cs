// Stand-in for the backend's pre-game sports book (the /api/sports/* routes of MELNOVIK.AppServices' MobileSportsService): a small
// seeded catalogue (league groups, leagues, games with their lines, one game with periods and props, the teasers),
// selections priced from the current lines, potential bets (straight, parlay, round robin, teaser) priced with the
// model's Odds, unsold wagers (CreateBets) and their sale (SellBets: a ticket, the debit and the ledger row through
// Store.Sell). Creating and selling answer the session's location result (Call.Location()) and need it valid.
// Lines stay as seeded: only a test's own call, Lines.MoveLine, moves one, as the operator would.
using System;
using System.Collections.Generic;
using System.Linq;
using Odds = EVROLIN.Model.Odds;
using OddsFormat = EVROLIN.Model.OddsFormat;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Sports;
using Microsoft.AspNetCore.Builder;

namespace MELNOVIK.StandIn
{
    internal static class Sports
    {
        /// <summary>Stake limits of every bet (per bet of a round robin) and the most a wager may win.</summary>
        public const decimal MinRisk = 1m, MaxRisk = 500m, MaxPayout = 10000m;

        /// <summary>The teasers: button caption, points added to sides and totals, American odds for 2, 3 and 4 teams.</summary>
        public static readonly (string Caption, float Points, int[] Odds)[] Teasers =
        {
            ("4 pt", 4f, new[] { -110, 180, 300 }),
            ("4½ pt", 4.5f, new[] { -120, 160, 250 }),
            ("5 pt", 5f, new[] { -130, 150, 200 }),
        };

        /// <summary>The sports whose sides and totals the teasers move (Selection.IsTeasable decides which legs may go in).</summary>
        static readonly Sport[] TeaserSports = { Sport.NBA, Sport.CBB, Sport.CFB };

        public static void Map(WebApplication app)
        {
            app.Post<NoArgs>("/api/sports/GetLeagueGroups", Need.Player, (c, _) => new GetLeagueGroupsResp { LeagueGroups = c.Store.LeagueGroups });
            app.Post<GetLeagueGamesArgs>("/api/sports/GetLeagueGames", Need.Player, (c, a) =>
                Games(c, g => g.LeagueId == a.Required().LeagueId && g.ParentGameId == 0));
            app.Post<GetGameAndChildrenArgs>("/api/sports/GetGameAndChildren", Need.Player, (c, a) =>
                Games(c, g => g.Id == a.Required().GameId || g.ParentGameId == a.GameId));
            app.Post<GetGameArgs>("/api/sports/GetGame", Need.Player, (c, a) => Games(c, g => g.Id == a.Required().GameId));
            app.Post<CreateSelectionArgs>("/api/sports/CreateSelection", Need.Player, (c, a) => CreateSelection(c, a.Required()));
            app.Post<CreateSelectionArgs[]>("/api/sports/CreateSelections", Need.Player, (c, a) =>
                a.Required().Select(s => Aggregate(() => CreateSelection(c, s))).ToArray());
            app.Post<GeneratePotentialBetsArgs>("/api/sports/GeneratePotentialBets", Need.Player, GeneratePotentialBets);
            app.Post<CreateBetArgs[]>("/api/sports/CreateBets", Need.Player, (c, a) =>
            {
                var location = c.Location();
                return a.Required().Select(b => Aggregate(() => new CreateBetResp
                {
                    GCC_GeoLocationResponse = location,
                    Wager = location.IsValid ? Price(c, b.WagerType, b.BetAmount, b.Combos, b.TeaserBtnIndex, b.Selections, b.RiskWin) : null,
                })).ToArray();
            });
            app.Post<SellBetsArgs>("/api/sports/SellBets", Need.Player, (c, a) =>
            {
                var location = c.Location();
                var results = location.IsValid
                    ? (a.Required().Wagers ?? Array.Empty<WagerUnsold>()).Select(w => Aggregate(() => Sell(c, w))).ToArray()
                    : null;
                return new SellBetsResp { SellResults = results, Balance = Store.Balance(c.Player), GCC_GeoLocationResponse = location };
            });
        }

        static GetGamesResp Games(Call c, Func<Game, bool> which)
            => new GetGamesResp { Games = c.Store.Games.Where(which).OrderBy(g => g.GameDt).ToList(), GCC_GeoLocationResponse = c.Location() };

        /// <summary>One result of a batch: the answer, or the fault that refused this item (ApiFault2, as the app reads it).</summary>
        static AggregateOperationResp<T> Aggregate<T>(Func<T> item)
        {
            try
            {
                return new AggregateOperationResp<T> { Resp = item() };
            }
            catch (Fault f)
            {
                return new AggregateOperationResp<T> { Error = new ApiFault2 { Reason = Enum.Parse<ApiFaultReason>(f.Reason), Properties = f.Extra } };
            }
        }

        /// <summary>American odds (+150, -110) as the model's Odds.</summary>
        public static Odds Price(int american) => new Odds(american > 0 ? 1m + american / 100m : 1m + 100m / -american);

        /// <summary>A parlay pays the product of its legs' odds.</summary>
        public static Odds ParlayPrice(IEnumerable<Selection> legs) => new Odds(legs.Aggregate(1m, (p, l) => p * Price(l.GameOdds.Value).Decimal));

        static string Text(int american) => american == 0 ? null : Price(american).ToString(OddsFormat.American);

        static string Points(float points)
        {
            if (points == 0) return "PK";
            var abs = Math.Abs(points);
            var whole = (int)abs;
            var half = abs - whole >= 0.5f;
            return (points > 0 ? "+" : "-") + (whole != 0 || !half ? whole.ToString() : "") + (half ? "½" : "");
        }

        /// <summary>Under totals are held negative, as the app's teaser lines read them.</summary>
        static string Total(float points) => (points > 0 ? "OV " : "UN ") + Points(Math.Abs(points)).Substring(1);

        static string LineText(GamePlay play, float? points, int odds) => play switch
        {
            GamePlay.VSpread or GamePlay.HSpread => $"{Points(points.Value)} {Text(odds)}",
            GamePlay.Over or GamePlay.Under => $"{Total(points.Value)} {Text(odds)}",
            _ => Text(odds),
        };

        /// <summary>What the book offers on a play of a game now, or the fault when it offers nothing there.</summary>
        static Selection Offer(Call c, int gameId, GamePlay? play)
        {
            var game = c.Store.Games.FirstOrDefault(g => g.Id == gameId)
                ?? throw new Fault(ApiFaultReason.GameOrPropNotOffered, $"Game {gameId} is not offered.");
            if (game.GameStat != GameStat.Open || game.GameDt <= c.Now)
                throw new Fault(ApiFaultReason.GameStarted, $"Game {gameId} has started.");
            var l = game.GameLine;
            var (points, odds, team) = play switch
            {
                GamePlay.VSpread => (l.RawVSpread, l.RawVSpreadOdds, game.VTeam),
                GamePlay.HSpread => (l.RawHSpread, l.RawHSpreadOdds, game.HTeam),
                GamePlay.Over => (l.RawTotalOver, l.RawOverOdds, $"{game.VTeam}/{game.HTeam}"),
                GamePlay.Under => (l.RawTotalUnder, l.RawUnderOdds, $"{game.VTeam}/{game.HTeam}"),
                GamePlay.VML => ((float?)null, l.RawVOdds, game.VTeam),
                GamePlay.HML => (null, l.RawHOdds, game.HTeam),
                _ => (null, 0, null),
            };
            if (odds == 0)
                throw new Fault(ApiFaultReason.SELECTION_BET_OFFLINE, $"Game {gameId} offers no {play} line.");
            var line = LineText(play.Value, points, odds);
            var parent = c.Store.Games.First(g => g.Id == (game.ParentGameId == 0 ? game.Id : game.ParentGameId));
            return new Selection
            {
                GameId = game.Id, Sport = game.Sport, GameDateTime = game.GameDt, Period = game.Period, LeagueDesc = game.LeagueName,
                PropTypeId = game.ParentGameId != 0 && game.Period == Period.Game ? 1 : 0,
                Heading = game.Heading ?? $"{parent.VTeam} @ {parent.HTeam}", VTeam = game.VTeam, HTeam = game.HTeam,
                Team = team, Play = play.Value, Points = points, Odds = odds, GamePoints = points, GameOdds = odds,
                Line = line, GameLine = line, Desc = $"{team} {line}",
                CompleteDesc = $"{parent.VTeam} @ {parent.HTeam}{(game.Period == Period.Game ? "" : " " + game.Period)}: {team} {line}",
            };
        }

        /// <summary>A leg as the book prices it now; a LineChanged error on it when the player holds another line.</summary>
        static Selection Leg(Call c, Selection held)
        {
            var leg = Offer(c, held.GameId, held.Play);
            if (held.GameOdds != leg.GameOdds || held.GamePoints != leg.GamePoints)
                leg.Errors = new List<ApiFault2>
                {
                    new ApiFault2 { Reason = ApiFaultReason.LineChanged, Properties = new Dictionary<string, object> { ["OldLine"] = held.GameLine, ["NewLine"] = leg.Line } },
                };
            return leg;
        }

        static CreateSelectionResp CreateSelection(Call c, CreateSelectionArgs a)
        {
            var selection = Offer(c, a.GameId, a.Play);
            return new CreateSelectionResp
            {
                Selection = selection,
                LineHasChanged = a.ExpectedOdds != selection.GameOdds || a.ExpectedPoints != selection.GamePoints,
            };
        }

        static PotentialBetDetail Detail(Selection leg, int index)
            => new PotentialBetDetail { SelectionIndex = index, Points = leg.Points, Odds = leg.Odds, Line = leg.Line, Errors = leg.Errors };

        /// <summary>Two legs on one game cannot go in the same multi-leg bet.</summary>
        static ApiFault2 Conflict(IList<Selection> legs)
        {
            var twice = legs.GroupBy(l => l.GameId).FirstOrDefault(g => g.Count() > 1);
            return twice == null ? null : new ApiFault2
            {
                Reason = ApiFaultReason.ConflictingSelections,
                Properties = new Dictionary<string, object> { ["With"] = twice.Last().Desc },
            };
        }

        /// <summary>Every way of taking size legs out of legs, in order.</summary>
        public static IEnumerable<List<Selection>> Combinations(IList<Selection> legs, int size, int start = 0)
        {
            if (size == 0)
            {
                yield return new List<Selection>();
                yield break;
            }
            for (var i = start; i <= legs.Count - size; i++)
                foreach (var rest in Combinations(legs, size - 1, i + 1))
                {
                    rest.Insert(0, legs[i]);
                    yield return rest;
                }
        }

        /// <summary>Combo sizes of a Combos bitmask: bit (k - 2) asks for the k-leg parlays.</summary>
        public static IEnumerable<int> ComboSizes(int combos, int legs) => Enumerable.Range(2, Math.Max(0, legs - 1)).Where(k => (combos & (1 << (k - 2))) != 0);

        /// <summary>What one unit staked on each k-leg parlay wins when every leg wins.</summary>
        static decimal RobinMult(IList<Selection> legs, int size) => Combinations(legs, size).Sum(combo => ParlayPrice(combo).Decimal - 1m);

        static PotentialTeaserBetType TeaserType(int index, int legs)
        {
            var (caption, points, odds) = Teasers[index];
            return new PotentialTeaserBetType
            {
                TeaserBtnIndex = index, TeaserCaption = caption, TeaserDesc = $"{legs} Team {caption} Teaser", IdWagerType = 40 + index,
                BetOddsMult = (double)(Price(odds[legs - 2]).Decimal - 1m),
                SportPoints = TeaserSports.ToDictionary(s => s, s => new TeaserPoints { Sport = s, Side = points, Total = points }),
            };
        }

        static object GeneratePotentialBets(Call c, GeneratePotentialBetsArgs a)
        {
            var legs = (a.Required().Selections ?? new List<Selection>()).Select(s => Leg(c, s)).ToList();
            var bets = new PotentialBets();
            if (a.GenStraight)
                bets.StraightBets = legs.Select((leg, i) => new PotentialStraightBet
                {
                    Detail = Detail(leg, i), MinRisk = MinRisk, MaxRisk = MaxRisk, MaxPayout = MaxPayout,
                    BetOddsMult = (double)(Price(leg.GameOdds.Value).Decimal - 1m), BetIsValid = leg.Errors == null,
                }).ToList();
            if (a.GenParlay)
            {
                var picked = a.ParlayOptions?.Where(o => o.IsSelected).Select(o => o.SelectionIndex).ToList() ?? Enumerable.Range(0, legs.Count).ToList();
                var chosen = picked.Select(i => legs[i]).ToList();
                var parlay = bets.ParlayBet = new PotentialParlayBet
                {
                    Details = picked.Select(i => Detail(legs[i], i)).ToList(), MinRisk = MinRisk, MaxRisk = MaxRisk, MaxPayout = MaxPayout,
                };
                var conflict = Conflict(chosen);
                if (conflict != null)
                {
                    parlay.Errors = new List<ApiFault2> { conflict };
                    parlay.HasFatalErrors = true;
                }
                else if (chosen.Count >= 2)
                {
                    parlay.BetOddsMult = (double)(ParlayPrice(chosen).Decimal - 1m);
                    parlay.BetIsValid = chosen.All(l => l.Errors == null);
                    if (a.GenRobin)
                        parlay.RobinInfo = new RobinBetInfo
                        {
                            SelectionInfos = picked.Select(i => new RobinSelectionInfo { SelectionIndex = i }).ToList(),
                            ComboSizeInfos = ComboSizes(a.Combos, chosen.Count).Select(k =>
                            {
                                var mult = RobinMult(chosen, k);
                                return new RobinComboSizeInfo
                                {
                                    ComboSize = k, NumBets = Combinations(chosen, k).Count(), BetOddsMult = (double)mult,
                                    MinUnitStake = MinRisk, MaxUnitStake = MaxRisk, MaxPayoutUnitStake = Store.Usd.RoundFull(MaxPayout / mult),
                                };
                            }).ToList(),
                        };
                }
            }
            if (a.GenTeaser)
            {
                var picked = (a.TeaserDetails ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
                    .Select(int.Parse).Where(i => i < legs.Count && legs[i].IsTeasable).ToList();
                var chosen = picked.Select(i => legs[i]).ToList();
                var teaser = bets.TeaserBet = new PotentialTeaserBet
                {
                    Details = picked.Select(i => Detail(legs[i], i)).ToList(), MinRisk = MinRisk, MaxRisk = MaxRisk, MaxPayout = MaxPayout,
                    AvailableTeasers = chosen.Count >= 2 && chosen.Count <= Teasers[0].Odds.Length + 1 && Conflict(chosen) == null
                        ? Enumerable.Range(0, Teasers.Length).Select(i => TeaserType(i, chosen.Count)).ToList()
                        : new List<PotentialTeaserBetType>(),
                };
                if (teaser.AvailableTeasers.Count > 0)
                {
                    teaser.BetOddsMult = teaser.AvailableTeasers[0].BetOddsMult;
                    teaser.BetIsValid = chosen.All(l => l.Errors == null);
                }
                else
                    teaser.Errors = new List<ApiFault2> { Conflict(chosen) ?? new ApiFault2
                    {
                        Reason = ApiFaultReason.InvalidMultipleSelectionCount,
                        Properties = new Dictionary<string, object> { ["MinSelections"] = 2 },
                    } };
            }
            return new GeneratePotentialBetsResp { PotentialBets = bets };
        }

        /// <summary>
        /// Prices a wager from the current lines: amount is the stake of each bet, as the slip sends it. A round robin
        /// (one combo size, Combos' single bit) comes back as a Parlay with its Combos and NumberOfBets, as the app
        /// describes it; a teaser's legs carry their teased points and lines.
        /// </summary>
        static WagerUnsold Price(Call c, WagerType type, decimal amount, int combos, int? teaserBtn, List<Selection> held, RiskWin riskWin)
        {
            if (held == null || held.Count == 0)
                throw Fault.General("A wager needs selections.");
            var legs = held.Select(s => Leg(c, s)).ToList();
            var wager = new WagerUnsold
            {
                WagerType = type, CurrCode = Store.Usd.CurrCode, BetAmount = amount, RiskWin = riskWin, NumberOfBets = 1,
                Selections = legs, CompleteDesc = string.Join("; ", legs.Select(l => l.CompleteDesc)),
            };
            if (type != WagerType.Straight && Conflict(legs) is ApiFault2 conflict)
                throw new Fault(conflict.Reason, "Two legs are on one game.").With("With", conflict.Properties["With"]);
            decimal win;
            var rounding = Currency.RoundDirection.Default;
            switch (type)
            {
                case WagerType.Straight when legs.Count == 1:
                    win = Price(legs[0].GameOdds.Value).CalculateToWinAmount(amount);
                    wager.Desc = legs[0].Desc;
                    break;
                case WagerType.Parlay or WagerType.RoundRobin when combos == 0 && legs.Count >= 2:
                    wager.WagerType = WagerType.Parlay;
                    win = ParlayPrice(legs).CalculateToWinAmount(amount);
                    wager.Desc = $"{legs.Count} Team Parlay";
                    break;
                case WagerType.Parlay or WagerType.RoundRobin when ComboSizes(combos, legs.Count).Count() == 1:
                    var size = ComboSizes(combos, legs.Count).Single();
                    wager.WagerType = WagerType.Parlay;
                    wager.Combos = 1 << (size - 2);
                    wager.NumberOfBets = (short)Combinations(legs, size).Count();
                    win = amount * RobinMult(legs, size);
                    wager.Desc = $"Round Robin, {wager.NumberOfBets} Parlays of {size} Teams";
                    break;
                case WagerType.Teaser when teaserBtn is int btn && btn >= 0 && btn < Teasers.Length
                        && legs.Count >= 2 && legs.Count <= Teasers[btn].Odds.Length + 1 && legs.All(l => l.IsTeasable):
                    var teaser = TeaserType(btn, legs.Count);
                    foreach (var leg in legs)
                    {
                        leg.Points = leg.GamePoints + (leg.Play is GamePlay.Over or GamePlay.Under ? -Teasers[btn].Points : Teasers[btn].Points);
                        leg.Line = leg.Play is GamePlay.Over or GamePlay.Under ? Total(leg.Points.Value) : Points(leg.Points.Value);
                    }
                    wager.TeaserBtnIndex = btn;
                    wager.IdWagerType = teaser.IdWagerType;
                    wager.Desc = teaser.TeaserDesc;
                    win = Price(Teasers[btn].Odds[legs.Count - 2]).CalculateToWinAmount(amount);
                    rounding = Currency.RoundDirection.TowardZero;
                    break;
                default:
                    throw new Fault(ApiFaultReason.BadBet, $"These selections do not make a {type} bet.");
            }
            if (amount != Store.Usd.RoundFull(amount))
                throw new Fault(ApiFaultReason.InvalidRiskAmount, "The stake is not a whole amount of cents.");
            if (amount < MinRisk)
                throw new Fault(ApiFaultReason.MinBetRequired, "The stake is below the minimum.").With("MinBetAmountString", MinRisk.ToString(Store.Usd.Format));
            if (amount > MaxRisk)
                throw new Fault(ApiFaultReason.MaximumBetAmountExceeded, "The stake is above the maximum.").With("MaxBetAmount", MaxRisk);
            wager.RiskAmount = amount * wager.NumberOfBets;
            // Rounded first to a hundred-millionth, so that odds like 1.8333... pay 100 to 120 exactly.
            wager.WinAmount = Store.Usd.RoundFull(Math.Round(win, 8), rounding);
            if (wager.WinAmount > MaxPayout)
            {
                wager.WinAmount = MaxPayout;
                wager.WinAmountLimited = true;
            }
            if (type != WagerType.Straight) // described as the seeded tickets are: "2 Team Parlay, risk 10.00 to win 26.45"
                wager.CompleteDesc = $"{wager.Desc}, risk {wager.RiskAmount:0.00} to win {wager.WinAmount:0.00}";
            return wager;
        }

        static T Copy<T>(WagerBase from, T to) where T : WagerBase
        {
            to.WagerType = from.WagerType; to.Desc = from.Desc; to.CompleteDesc = from.CompleteDesc; to.CurrCode = from.CurrCode;
            to.BetAmount = from.BetAmount; to.RiskAmount = from.RiskAmount; to.WinAmount = from.WinAmount;
            to.WinAmountLimited = from.WinAmountLimited; to.NumberOfBets = from.NumberOfBets; to.Combos = from.Combos;
            return to;
        }

        static WagerDetail Sold(Selection s) => new WagerDetail
        {
            GameId = s.GameId, Sport = s.Sport, GameDateTime = s.GameDateTime, Desc = s.Desc, CompleteDesc = s.CompleteDesc,
            LeagueDesc = s.LeagueDesc, Team = s.Team, Line = s.Line, Play = s.Play, Points = s.Points, Odds = s.Odds,
            Heading = s.Heading, VTeam = s.VTeam, HTeam = s.HTeam, Period = s.Period, PropTypeId = s.PropTypeId,
            GamePoints = s.GamePoints, GameOdds = s.GameOdds, GameLine = s.GameLine, PointsPurch = s.PointsPurch,
        };

        /// <summary>Sells one created wager, priced again from the current lines: the whole stake must be in the wallet.</summary>
        static SellBetResp Sell(Call c, WagerUnsold held)
        {
            var priced = Price(c, held.WagerType, held.BetAmount, held.Combos, held.TeaserBtnIndex, held.Selections, held.RiskWin);
            if (priced.Selections.SelectMany(s => s.Errors ?? new List<ApiFault2>()).FirstOrDefault() is ApiFault2 changed)
                throw new Fault(changed.Reason, "A line has changed.").With("OldLine", changed.Properties["OldLine"]).With("NewLine", changed.Properties["NewLine"]);
            var player = c.Player;
            if (priced.RiskAmount > player.Wallet.Balance)
                throw new Fault(ApiFaultReason.InsufficientFunds, "The stake is above the balance.");
            var wager = Copy(priced, new Wager { Result = WagerResult.Pending, Details = priced.Selections.Select(Sold).Cast<WagerDetailBase>().ToList() });
            var ticket = c.Store.Sell(player, TicketType.Sports, TicketSubType.Sports, priced.RiskAmount, wager, c.Now);
            wager.TicketNumber = ticket.TicketNumber;
            return new SellBetResp
            {
                ETSN = ticket.ETSN, SoldDt = c.Now,
                Wager = Copy(priced, new WagerSold { Id = ticket.TicketNumber, Details = priced.Selections.Select(Sold).ToList() }),
            };
        }

        // ---------------------------------------------------------------------------------------
        // The seeded catalogue (games start one to three days after the server starts):
        //
        //   Football    NFL              1001 NY Giants @ Philadelphia Eagles (1st half 1101, props 1102, 1103)
        //                                1002 Dallas Cowboys @ Washington Commanders
        //   Basketball  NBA              2001 Boston Celtics @ New York Knicks
        //                                2002 LA Lakers @ Golden State Warriors
        //                                2003 Denver Nuggets @ Miami Heat
        //               NCAA Basketball  3001 Duke @ North Carolina
        // ---------------------------------------------------------------------------------------
        public static void Seed(Store store, DateTime now)
        {
            var day = now.Date.AddDays(1);
            store.LeagueGroups.Add(Group(1, "Football", (10, "NFL")));
            store.LeagueGroups.Add(Group(2, "Basketball", (20, "NBA"), (21, "NCAA Basketball")));

            store.Games.Add(Seeded(1001, 10, Sport.NFL, day.AddHours(18), 101, "NY Giants", "Philadelphia Eagles",
                3.5f, -110, -110, 44.5f, -110, -110, 150, -175, hasMore: true));
            store.Games.Add(Seeded(1101, 10, Sport.NFL, day.AddHours(18), 101, "NY Giants", "Philadelphia Eagles",
                1.5f, -110, -110, 21.5f, -110, -110, 130, -150, parent: 1001, period: Period.H1, heading: "1st Half"));
            store.Games.Add(Seeded(1102, 10, Sport.MU, day.AddHours(18), 151, "Yes", "No",
                0, 0, 0, 0, 0, 0, 600, -1000, parent: 1001, heading: "Will the game go to overtime?"));
            store.Games.Add(Seeded(1103, 10, Sport.MU, day.AddHours(18), 153, "NY Giants", "Philadelphia Eagles",
                0, 0, 0, 0, 0, 0, 110, -130, parent: 1001, heading: "First team to score"));
            store.Games.Add(Seeded(1002, 10, Sport.NFL, day.AddDays(1).AddHours(20), 103, "Dallas Cowboys", "Washington Commanders",
                2.5f, -105, -115, 47.5f, -110, -110, 120, -140));
            store.Games.Add(Seeded(2001, 20, Sport.NBA, day.AddHours(23), 501, "Boston Celtics", "New York Knicks",
                -4.5f, -110, -110, 221.5f, -110, -110, -190, 160));
            store.Games.Add(Seeded(2002, 20, Sport.NBA, day.AddDays(1).AddHours(2), 503, "LA Lakers", "Golden State Warriors",
                6.5f, -110, -110, 229.5f, -110, -110, 220, -270));
            store.Games.Add(Seeded(2003, 20, Sport.NBA, day.AddDays(1).AddHours(23), 505, "Denver Nuggets", "Miami Heat",
                -2f, -110, -110, 216.5f, -105, -115, -130, 110));
            store.Games.Add(Seeded(3001, 21, Sport.CBB, day.AddDays(2).AddHours(1), 701, "Duke", "North Carolina",
                2.5f, -110, -110, 151.5f, -110, -110, 115, -135));
        }

        static LeagueGroup Group(int id, string name, params (int Id, string Name)[] leagues) => new LeagueGroup
        {
            LeagueGroupId = id, Name = name, GroupOrder = id,
            Leagues = leagues.Select((l, i) => new League { LeagueId = l.Id, Name = l.Name, LeagueGroupId = id, LeagueOrder = i + 1 }).ToList(),
        };

        /// <summary>A game and its line (visitor spread, total, money lines; odds 0 where nothing is offered).</summary>
        static Game Seeded(int id, int league, Sport sport, DateTime start, int vNum, string visitor, string home,
            float vSpread, int vSpreadOdds, int hSpreadOdds, float total, int overOdds, int underOdds, int vOdds, int hOdds,
            int parent = 0, Period period = Period.Game, string heading = null, bool hasMore = false) => new Game
        {
            Id = id, LeagueId = league, LeagueName = league switch { 10 => "NFL", 20 => "NBA", _ => "NCAA Basketball" },
            ParentGameId = parent, Sport = sport, GameStat = GameStat.Open, GameDt = start, EventDt = start.ToLocalTime(),
            Period = period, Heading = heading, VNum = vNum, HNum = vNum + 1, VTeam = visitor, HTeam = home,
            HasProps = hasMore, HasPeriods = hasMore, TntLines = new List<TntLine>(),
            GameLine = Line(vSpread, vSpreadOdds, hSpreadOdds, total, overOdds, underOdds, vOdds, hOdds),
        };

        /// <summary>A game's line, as Seeded takes it.</summary>
        public static GameLine Line(float vSpread, int vSpreadOdds, int hSpreadOdds, float total, int overOdds, int underOdds, int vOdds, int hOdds)
            => new GameLine
            {
                RawVSpread = vSpread, RawHSpread = -vSpread, RawVSpreadOdds = vSpreadOdds, RawHSpreadOdds = hSpreadOdds,
                RawTotalOver = total, RawTotalUnder = -total, RawOverOdds = overOdds, RawUnderOdds = underOdds,
                RawVOdds = vOdds, RawHOdds = hOdds,
                VSpreadPoints = vSpreadOdds == 0 ? null : Points(vSpread), HSpreadPoints = hSpreadOdds == 0 ? null : Points(-vSpread),
                VSpreadOdds = Text(vSpreadOdds), HSpreadOdds = Text(hSpreadOdds),
                OverPoints = overOdds == 0 ? null : Total(total), UnderPoints = underOdds == 0 ? null : Total(-total),
                OverOdds = Text(overOdds), UnderOdds = Text(underOdds), VOdds = Text(vOdds), HOdds = Text(hOdds),
            };
    }

    /// <summary>What a test may do that nothing else can: move a line, as the operator moves it at a real book.</summary>
    public static class Lines
    {
        /// <summary>The game's line is now this one (as Sports.Seed gives it); a selection on the old line gets LineHasChanged.</summary>
        public static void MoveLine(this StandInServer server, int gameId,
            float vSpread, int vSpreadOdds, int hSpreadOdds, float total, int overOdds, int underOdds, int vOdds, int hOdds)
        {
            var store = server.Store;
            lock (store)
                store.Games.First(g => g.Id == gameId).GameLine = Sports.Line(vSpread, vSpreadOdds, hSpreadOdds, total, overOdds, underOdds, vOdds, hOdds);
        }
    }
}
