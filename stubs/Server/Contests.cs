using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELNOVIK.Model;
using MELNOVIK.Model.Contests;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Contests;
using MELNOVIK.ServiceModel.GeoComply;
using Microsoft.AspNetCore.Builder;

namespace MELNOVIK.StandIn
{
    /// <summary>A player's entry in a contest, with the wagers (picks) it holds, one per leg.</summary>
    internal sealed class EntryRecord
    {
        public int PlayerId { get; set; }
        public string Desc { get; set; }
        public ContestEntry Entry { get; set; }
        public List<ContestWager> Wagers { get; } = new List<ContestWager>();
    }

    /// <summary>The contests' state: contests, legs, games with their final scores, pools, entries.</summary>
    internal sealed class ContestBook
    {
        public List<Contest> Contests { get; } = new List<Contest>();
        public List<ContestLeg> Legs { get; } = new List<ContestLeg>();
        public List<ContestGame> Games { get; } = new List<ContestGame>();
        public Dictionary<int, (int V, int H)> FinalScores { get; } = new Dictionary<int, (int V, int H)>();
        public List<ContestPool> Pools { get; } = new List<ContestPool>();
        public List<EntryRecord> Entries { get; } = new List<EntryRecord>();
        /// <summary>Wagers CreateSportsBet made and SubmitSportsBet has not yet recorded, by id.</summary>
        public Dictionary<int, (ContestWager Wager, int PlayerId)> Unsubmitted { get; } = new Dictionary<int, (ContestWager, int)>();
        public int LastWagerId, LastDetailId;
    }

    /// <summary>
    /// Pick contests: a player's entries, an entry's legs and picks, the play slip of a leg, picks made
    /// (CreateSportsBet) and submitted (SubmitSportsBet) behind the location check, and the pools'
    /// standings. Entries are bought elsewhere, so picks move no money and make no ticket.
    /// </summary>
    internal static class Contests
    {
        public static void Map(WebApplication app)
        {
            app.Post<NoArgs>("/api/contest/GetActiveEntries", Need.Player, (c, _) =>
            {
                var book = c.Store.ContestBook;
                return new GetActiveEntriesResp
                {
                    EntryGroups = book.Entries.Where(e => e.PlayerId == c.Player.Id).GroupBy(e => e.Entry.ContestId)
                        .Select(g => (Contest: book.Contests.First(x => x.Id == g.Key), Entries: g))
                        .Where(g => g.Contest.Status == ContestStatus.Active)
                        .Select(g =>
                        {
                            var leg = CurrentLeg(book, g.Contest.Id);
                            foreach (var e in g.Entries)
                                e.Entry.ExistingCurrentLegWagers = (byte)(leg == null ? 0 : Picks(e, leg.Leg).Count());
                            return new ContestEntryGroup { ContestId = g.Contest.Id, ContestName = g.Contest.Name, CurrentLeg = leg, Entries = g.Entries.Select(e => e.Entry).ToList() };
                        }).ToList(),
                };
            });
            app.Post<GetEntryDetailsArgs>("/api/contest/GetEntryDetails", Need.Player, (c, a) =>
            {
                var e = Entry(c, a.Required().EntryId);
                var current = CurrentLeg(c.Store.ContestBook, e.Entry.ContestId);
                return new GetEntryDetailsResp
                {
                    Contest = c.Store.ContestBook.Contests.First(x => x.Id == e.Entry.ContestId),
                    CurrentLeg = current,
                    PreviousLegs = c.Store.ContestBook.Legs.Where(l => l.ContestId == e.Entry.ContestId && (current == null || l.Leg < current.Leg)).ToList(),
                    Wagers = e.Wagers,
                };
            });
            app.Post<GetPlaySlipArgs>("/api/contest/GetSportsPlaySlip", Need.Player, (c, a) =>
            {
                var e = Entry(c, a.Required().EntryId);
                var book = c.Store.ContestBook;
                var leg = book.Legs.FirstOrDefault(l => l.ContestId == e.Entry.ContestId && l.Leg == a.Leg)
                    ?? throw Fault.General($"The contest has no leg {a.Leg}.");
                // Copies, so that the lines this entry has already picked are marked for it alone.
                var games = Json.Read<List<ContestGame>>(Json.Write(book.Games.Where(g => g.ContestId == leg.ContestId && g.Leg == leg.Leg).ToList()));
                var picked = Picks(e, leg.Leg).Select(d => d.GameNumber).ToHashSet();
                foreach (var g in games)
                {
                    if (g.GameStat == GameStat.Open && g.GameDt <= c.Now) g.GameStat = GameStat.Started;
                    var purchased = g.Lines.Any(l => picked.Contains(l.GameNumber));
                    g.Lines.ForEach(l => l.IsGamePurchased = purchased);
                }
                return new GetSportsPlaySlipResp { Entry = e.Entry, Leg = leg, Games = games };
            });
            app.Post<CreateSportsBetArgs>("/api/contest/CreateSportsBet", Need.Player, (c, a) =>
            {
                var wager = MakePicks(c.Store.ContestBook, Entry(c, a.Required().EntryId), a, c.Now);
                var resp = new CreateSportsBetResp { GCC_GeoLocationResponse = c.Location() };
                resp.GeoComplyPositionValidationResp = Validation(resp.GCC_GeoLocationResponse);
                if (resp.GCC_GeoLocationResponse.IsValid)
                {
                    wager.Id = ++c.Store.ContestBook.LastWagerId;
                    wager.Details.ForEach(d => d.WagerId = wager.Id);
                    c.Store.ContestBook.Unsubmitted[wager.Id] = (wager, c.Player.Id);
                    resp.Wager = wager;
                }
                return resp;
            });
            app.Post<SubmitSportsBetArgs>("/api/contest/SubmitSportsBet", Need.Player, (c, a) =>
            {
                var book = c.Store.ContestBook;
                if (a.Required().Wager == null || !book.Unsubmitted.TryGetValue(a.Wager.Id, out var made) || made.PlayerId != c.Player.Id)
                    throw Fault.General("These picks are not known: make them again.");
                var resp = new SubmitSportsBetResp { GCC_GeoLocationResponse = c.Location() };
                resp.GeoComplyPositionValidationResp = Validation(resp.GCC_GeoLocationResponse);
                if (!resp.GCC_GeoLocationResponse.IsValid)
                    return resp;
                var e = Entry(c, made.Wager.EntryId);
                OpenLeg(book, e, c.Now);
                book.Unsubmitted.Remove(made.Wager.Id);
                made.Wager.Details.ForEach(d => d.Id = ++book.LastDetailId);
                e.Wagers.Add(made.Wager);
                resp.Wager = made.Wager;
                resp.SoldDt = c.Now;
                resp.ETSN = $"C{made.Wager.Id:D6}-{c.Now:yyMMdd}";
                return resp;
            });
            app.Post<NoArgs>("/api/contest/GetStandingsList", Need.Player, (c, _) => new GetStandingsListResp
            {
                Contests = c.Store.ContestBook.Contests.ToArray(),
                Pools = c.Store.ContestBook.Pools.ToArray(),
            });
            app.Post<GetStandingsArgs>("/api/contest/GetStandings", Need.Player, (c, a) =>
            {
                var pool = c.Store.ContestBook.Pools.FirstOrDefault(p => p.Id == a.Required().ContestPoolId)
                    ?? throw Fault.General($"Pool {a.ContestPoolId} is not known.");
                return new GetStandingsResp { Pool = pool, Places = Standings(c.Store.ContestBook, pool) };
            });
        }

        private static EntryRecord Entry(Call c, int entryId)
            => c.Store.ContestBook.Entries.FirstOrDefault(e => e.Entry.Id == entryId && e.PlayerId == c.Player.Id)
                ?? throw Fault.General($"Entry {entryId} is not one of yours.");

        /// <summary>The leg now open or next to open: the first that is not graded.</summary>
        private static ContestLeg CurrentLeg(ContestBook book, int contestId)
            => book.Legs.Where(l => l.ContestId == contestId).OrderBy(l => l.Leg)
                .FirstOrDefault(l => l.LegStatus is ContestLegStatus.New or ContestLegStatus.Active or ContestLegStatus.ActiveClosed);

        /// <summary>An entry's picks on a leg, the tie breaker left out.</summary>
        private static IEnumerable<ContestWagerDetailSports> Picks(EntryRecord e, byte leg)
            => e.Wagers.Where(w => w.Leg == leg).SelectMany(w => w.Details).Cast<ContestWagerDetailSports>().Where(d => d.Play != GamePlay.CorrectTotalScore);

        /// <summary>The entry's current leg while it takes picks (active, before its cutoff, none made yet).</summary>
        private static ContestLeg OpenLeg(ContestBook book, EntryRecord e, DateTime now)
        {
            var leg = CurrentLeg(book, e.Entry.ContestId);
            if (leg == null || leg.LegStatus != ContestLegStatus.Active || leg.PickCutoff <= now)
                throw new Fault(ApiFaultReason.AreaLocked, "This contest leg is closed to picks.");
            if (Picks(e, leg.Leg).Any())
                throw new Fault(ApiFaultReason.ContestPicksExceeded, $"Entry #{e.Entry.EntrySeq} already has its picks for {leg.LegDesc}.");
            return leg;
        }

        /// <summary>
        /// The picks as a wager, when they keep the leg's rule: exactly its number of picks, lines of
        /// its games not yet started, one line per game, and the tie breaker score where a game asks for it.
        /// </summary>
        public static ContestWager MakePicks(ContestBook book, EntryRecord e, CreateSportsBetArgs a, DateTime now)
        {
            if (a.ContestId != e.Entry.ContestId)
                throw Fault.General($"Entry {e.Entry.Id} is not in contest {a.ContestId}.");
            var leg = OpenLeg(book, e, now);
            var games = book.Games.Where(g => g.ContestId == leg.ContestId && g.Leg == leg.Leg).ToList();
            var numbers = (a.Selections ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(s => int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out var n) ? n : throw Fault.General($"'{s}' is not a selection number.")).ToList();
            var picks = numbers.Select(n => games.Where(g => g.Lines.Any(l => l.GameNumber == n)).Select(g => (Game: g, Line: g.Lines.First(l => l.GameNumber == n))).FirstOrDefault()).ToList();
            if (picks.Any(p => p.Game == null))
                throw new Fault(ApiFaultReason.GameOrPropNotOffered, $"Selection {numbers[picks.FindIndex(p => p.Game == null)]} is not on {leg.LegDesc}.");
            if (picks.FirstOrDefault(p => p.Game.GameStat != GameStat.Open || p.Game.GameDt <= now) is { Game: not null } started)
                throw new Fault(ApiFaultReason.GameStarted, $"{started.Game.Heading} has started.");
            if (picks.GroupBy(p => p.Game).Any(g => g.Count() > 1))
                throw new Fault(ApiFaultReason.ConflictingSelections, "Only one selection per game may be picked.");
            if (picks.Count < leg.NumPicks)
                throw new Fault(ApiFaultReason.InvalidMinGameCount, $"{leg.LegDesc} needs {leg.NumPicks} picks; {picks.Count} were made.");
            if (picks.Count > leg.NumPicks)
                throw new Fault(ApiFaultReason.ContestPicksExceeded, $"{leg.LegDesc} takes {leg.NumPicks} picks; {picks.Count} were made.");
            var tieBreaker = games.FirstOrDefault(g => g.TotalScoreMandatory);
            if (tieBreaker != null && !(a.TieBreakerScore >= 0))
                throw Fault.General($"Predict the total score of {tieBreaker.Heading} as the tie breaker.");

            var wager = new ContestWager
            {
                ContestId = leg.ContestId, Leg = leg.Leg, ContestType = ContestType.Sports, EntryId = e.Entry.Id,
                Details = picks.Select(p => Detail(p.Game, p.Line.GameNumber, p.Line.Play, (float)p.Line.Points, (int)p.Line.Odds)).ToList<ContestWagerDetailBase>(),
            };
            if (tieBreaker != null)
                wager.Details.Add(Detail(tieBreaker, tieBreaker.Lines[0].GameNumber, GamePlay.CorrectTotalScore, a.TieBreakerScore.Value, null));
            return wager;
        }

        private static ContestWagerDetailSports Detail(ContestGame g, int number, GamePlay play, float points, int? odds) => new ContestWagerDetailSports
        {
            Sport = g.Sport, GameNumber = number, Play = play, Points = points, Odds = odds, DescriptionEx = $"{g.VTeam} at {g.HTeam}",
            Description = play switch
            {
                GamePlay.VSpread => $"{number}. {g.VTeam} {Spread(points)}",
                GamePlay.HSpread => $"{number}. {g.HTeam} {Spread(points)}",
                GamePlay.CorrectTotalScore => $"Total score {points:0}",
                _ => $"{number}. {play.ToString().ToUpperInvariant()} {points:0.0}",
            },
        };

        private static string Spread(double points) => points.ToString("+0.0;−0.0;PK", CultureInfo.InvariantCulture);

        private static ValidationResp Validation(GCC_GeoLocationResponse location) => new ValidationResp
        {
            IsValid = location.IsValid,
            ErrorMessages = location.ErrorMessages.Select(m => new ErrorMessage { Message = m.Message }).ToList(),
        };

        /// <summary>A pick's result from its game's final score: spread or total against the points.</summary>
        private static void Grade(ContestWagerDetailSports d, (int V, int H) score)
        {
            d.Graded = true;
            d.VScore = score.V;
            d.HScore = score.H;
            var margin = d.Play switch
            {
                GamePlay.VSpread => score.V + d.Points - score.H,
                GamePlay.HSpread => score.H + d.Points - score.V,
                GamePlay.Over => score.V + score.H - d.Points,
                GamePlay.Under => d.Points - score.V - score.H,
                _ => float.NaN,
            };
            d.Result = float.IsNaN(margin) ? WagerResult.Pending : margin > 0 ? WagerResult.Win : margin < 0 ? WagerResult.Lose : WagerResult.Push;
        }

        /// <summary>
        /// A pool's standings over its graded legs: a point a win, half a push; equal points share a place
        /// (TieFlag); an entry short of the picks those legs required is disqualified (PLACE_DQ_NUMPICKS).
        /// </summary>
        public static List<PoolResultsPlace> Standings(ContestBook book, ContestPool pool)
        {
            var legs = book.Legs.Where(l => l.ContestId == pool.ContestId && l.Leg >= pool.StartLeg && l.Leg <= pool.EndLeg
                && l.LegStatus is ContestLegStatus.Graded or ContestLegStatus.Published).Select(l => (l.Leg, (int)l.NumPicks)).ToList();
            var rows = book.Entries.Where(e => e.Entry.ContestId == pool.ContestId).Select(e =>
            {
                var picks = legs.SelectMany(l => Picks(e, l.Leg)).Where(d => d.Graded).ToList();
                var tieBreaker = e.Wagers.Where(w => legs.Any(l => l.Leg == w.Leg)).SelectMany(w => w.Details).Cast<ContestWagerDetailSports>()
                    .LastOrDefault(d => d.Play == GamePlay.CorrectTotalScore);
                return new PoolResultsEntry
                {
                    EntryId = e.Entry.Id, EntryDesc = e.Desc, IdPlayer = e.PlayerId, TieBreakerScore = (int?)tieBreaker?.Points,
                    SelCount = picks.Count,
                    WinCount = picks.Count(d => d.Result == WagerResult.Win),
                    LossCount = picks.Count(d => d.Result == WagerResult.Lose),
                    TieCount = picks.Count(d => d.Result == WagerResult.Push),
                    Points = picks.Count(d => d.Result == WagerResult.Win) + picks.Count(d => d.Result == WagerResult.Push) / 2m,
                    Place = picks.Count < legs.Sum(l => l.Item2) ? PoolResultsEntry.PLACE_DQ_NUMPICKS : 0,
                };
            }).ToList();
            foreach (var r in rows.Where(r => r.Place == 0))
            {
                r.Place = 1 + rows.Count(o => o.Place != PoolResultsEntry.PLACE_DQ_NUMPICKS && o.Points > r.Points);
                r.TieFlag = rows.Count(o => o.Place != PoolResultsEntry.PLACE_DQ_NUMPICKS && o.Points == r.Points) > 1;
            }
            return rows.GroupBy(r => r.Place).OrderBy(g => g.Key)
                .Select(g => new PoolResultsPlace { Place = g.Key, Entries = g.OrderBy(r => r.EntryDesc).ToList() }).ToList();
        }

        // ---------------------------------------------------------------------------------------
        // Seeded contest 1, "Pro Football Pick 5" (sports, active): 5 picks a leg against the
        // spread or the total, one per game, and the total score of the leg's last game as the tie
        // breaker. Leg 1 "Week 1" is graded (final scores below); leg 2 "Week 2" is open, six games
        // from two days ahead (numbers 201-224), picks due at its first kickoff. Pools: "Week 1"
        // (leg 1, official) and "Season" (legs 1-17). Entries: alice #1 (7001, Week 1 picks made),
        // alice #2 (7002, missed Week 1, so disqualified in its pools), bob #1 (7003), carol #1 (7004).
        // ---------------------------------------------------------------------------------------
        public static void Seed(Store store)
        {
            var book = store.ContestBook;
            var today = DateTime.UtcNow.Date;
            book.Contests.Add(new Contest { Id = 1, Name = "Pro Football Pick 5", ContestType = ContestType.Sports, Status = ContestStatus.Active, AllowAwPicks = true });
            book.Legs.Add(new ContestLeg { ContestId = 1, Leg = 1, LegDesc = "Week 1", PickCutoff = today.AddDays(-5).AddHours(17), LegStatus = ContestLegStatus.Published, NumPicks = 5 });
            book.Legs.Add(new ContestLeg { ContestId = 1, Leg = 2, LegDesc = "Week 2", PickCutoff = today.AddDays(2).AddHours(17), LegStatus = ContestLegStatus.Active, NumPicks = 5 });
            book.Pools.Add(new ContestPool { Id = 11, ContestId = 1, PoolDesc = "Week 1", StartLeg = 1, EndLeg = 1, PoolStatus = ContestPoolStatus.Official, PoolType = ContestPoolType.HighPointRank });
            book.Pools.Add(new ContestPool { Id = 12, ContestId = 1, PoolDesc = "Season", StartLeg = 1, EndLeg = 17, PoolStatus = ContestPoolStatus.Pending, PoolType = ContestPoolType.HighPointRank });

            void Games(byte leg, DateTime kickoff, params (string V, string H, double Spread, double Total, int VScore, int HScore)[] games)
            {
                for (int i = 0; i < games.Length; i++)
                {
                    var (v, h, spread, total, vs, hs) = games[i];
                    int n = leg * 100 + i * 4 + 1, id = 8000 + leg * 100 + i;
                    ContestGameLine Line(int num, GamePlay play, double points) => new ContestGameLine { GameNumber = num, Play = play, Points = points, Odds = -110 };
                    book.Games.Add(new ContestGame
                    {
                        ContestId = 1, Leg = leg, GameId = id, LeagueName = "NFL", Sport = Sport.NFL, GameDt = kickoff.AddHours(i < 4 ? 0 : i == 4 ? 3.5 : 27.5),
                        GameStat = GameStat.Open, Heading = i == games.Length - 1 ? "Tie breaker game" : null, VTeam = v, HTeam = h,
                        TotalScoreMandatory = i == games.Length - 1,
                        Lines = new List<ContestGameLine> { Line(n, GamePlay.VSpread, spread), Line(n + 1, GamePlay.HSpread, -spread), Line(n + 2, GamePlay.Over, total), Line(n + 3, GamePlay.Under, total) },
                    });
                    if (vs >= 0) book.FinalScores[id] = (vs, hs);
                }
            }
            Games(1, today.AddDays(-5).AddHours(17),
                ("Buffalo", "New York", 3.5, 44.5, 24, 20), ("Miami", "New England", -1.5, 41, 17, 21), ("Denver", "Kansas City", 6.5, 47.5, 20, 27),
                ("Detroit", "Green Bay", 0, 49.5, 31, 28), ("Dallas", "Philadelphia", 2.5, 45.5, 21, 24), ("Seattle", "San Francisco", 4, 43.5, 17, 24));
            Games(2, today.AddDays(2).AddHours(17),
                ("Chicago", "Minnesota", 2.5, 42.5, -1, -1), ("Atlanta", "Tampa Bay", 3, 46, -1, -1), ("Houston", "Indianapolis", -1, 44, -1, -1),
                ("Cincinnati", "Baltimore", 4.5, 48.5, -1, -1), ("Los Angeles", "Arizona", -2.5, 45, -1, -1), ("Pittsburgh", "Cleveland", 1.5, 38.5, -1, -1));

            void Entry(int id, int playerId, byte seq, string desc, int? tieBreaker, params int[] week1)
            {
                var e = new EntryRecord { PlayerId = playerId, Desc = desc, Entry = new ContestEntry { Id = id, ContestId = 1, EntrySeq = seq, WagerFormat = WagerFormat.MultiWager } };
                book.Entries.Add(e);
                if (week1.Length == 0) return;
                var wager = MakePicks(book, e, new CreateSportsBetArgs { ContestId = 1, EntryId = id, Selections = string.Join(",", week1), TieBreakerScore = tieBreaker },
                    today.AddDays(-6)); // made while Week 1 was open
                wager.Id = ++book.LastWagerId;
                foreach (ContestWagerDetailSports d in wager.Details)
                {
                    (d.Id, d.WagerId) = (++book.LastDetailId, wager.Id);
                    Grade(d, book.FinalScores[book.Games.First(g => g.Leg == 1 && g.Lines.Any(l => l.GameNumber == d.GameNumber)).GameId]);
                }
                e.Wagers.Add(wager);
            }
            var week1 = book.Legs[0];
            week1.LegStatus = ContestLegStatus.Active; // open while the seeded picks are made
            Entry(7001, 1, 1, "AliceA #1", 45, 101, 106, 111, 113, 117);
            Entry(7002, 1, 2, "AliceA #2", null);
            Entry(7003, 2, 1, "BobB #1", 38, 102, 105, 109, 115, 118);
            Entry(7004, 3, 1, "CarolC #1", 44, 101, 107, 112, 114, 119);
            week1.LegStatus = ContestLegStatus.Published;
            book.Games.Where(g => book.FinalScores.ContainsKey(g.GameId)).ToList().ForEach(g => g.GameStat = GameStat.Final);
        }
    }
}
