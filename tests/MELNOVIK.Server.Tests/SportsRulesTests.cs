using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.GeoComply;
using MELNOVIK.ServiceModel.Sports;
using Xunit;
using static MELNOVIK.Server.Tests.AppClient;

namespace MELNOVIK.Server.Tests
{
    /// <summary>The sports book's pricing, combination and selling rules, through the app's MobileSportsService.</summary>
    [Collection(ServerCollection.Name)]
    public sealed class SportsRulesTests
    {
        private readonly ServerFixture _fx;
        public SportsRulesTests(ServerFixture fx) { _fx = fx; }

        // Seeded lines used below: 2001 Knicks +4½ -110 (NBA), 2002 over 229½ -110 (NBA), 2003 Heat +110 (NBA),
        // 3001 North Carolina -2½ -110 (NCAA), 1001 Eagles -3½ -110 and over 44½ -110 (NFL).
        private static readonly (int Game, GamePlay Play)[] Knicks = { (2001, GamePlay.HSpread) }, Over229 = { (2002, GamePlay.Over) },
            Heat = { (2003, GamePlay.HML) }, Carolina = { (3001, GamePlay.HSpread) }, Eagles = { (1001, GamePlay.HSpread) };

        private static async Task<(AppClient Client, MobileSportsService Sports)> Alice(bool located = true)
        {
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            await c.App.GCC_GetLicense(new GCC_LicenseRequest { OldLicenseString = "" });
            await c.App.GCC_DecryptAndValidate(new GCC_GeoLocationRequest
            {
                EncryptedResponseFromValneRia = located ? "{\"Latitude\":40.22,\"Longitude\":-74.75}" : "{\"Latitude\":34.05,\"Longitude\":-118.24}",
            });
            return (c, c.CreateMobileSportsService());
        }

        private static async Task<List<Selection>> Select(MobileSportsService sports, params (int Game, GamePlay Play)[][] picks)
        {
            var selections = new List<Selection>();
            foreach (var (game, play) in picks.SelectMany(p => p))
                selections.Add((await sports.CreateSelection(new CreateSelectionArgs { GameId = game, Play = play })).Selection);
            return selections;
        }

        private static double Dec(int american) => american > 0 ? 1 + american / 100.0 : 1 + 100.0 / -american;

        [Fact]
        public async Task Straight_parlay_and_round_robin_multipliers_come_from_the_legs_odds()
        {
            await using var s = await _fx.Start();
            var (_, sports) = await Alice();
            var legs = await Select(sports, Knicks, Over229, Heat, Carolina);

            var bets = (await sports.GeneratePotentialBets(new GeneratePotentialBetsArgs
            {
                Selections = legs, GenStraight = true, GenParlay = true, GenRobin = true, Combos = 0b11,
            })).PotentialBets;

            Assert.Equal(new[] { 100 / 110.0, 100 / 110.0, 1.1, 100 / 110.0 }, bets.StraightBets.Select(b => b.BetOddsMult), new Tolerance());
            Assert.Equal(Math.Pow(Dec(-110), 3) * Dec(110) - 1, bets.ParlayBet.BetOddsMult, 6);
            // Bit 0 asks for the 2-leg parlays, bit 1 for the 3-leg ones: C(4,2) = 6 and C(4,3) = 4 bets.
            Assert.Equal(new[] { (2, 6), (3, 4) }, bets.ParlayBet.RobinInfo.ComboSizeInfos.Select(i => (i.ComboSize, i.NumBets)));
            var pairs = new[] { (0, 1), (0, 2), (0, 3), (1, 2), (1, 3), (2, 3) }
                .Sum(p => Dec(legs[p.Item1].GameOdds.Value) * Dec(legs[p.Item2].GameOdds.Value) - 1);
            Assert.Equal(pairs, bets.ParlayBet.RobinInfo.ComboSizeInfos[0].BetOddsMult, 6);

            // Only the legs the player keeps selected go in the parlay; Combos 0b10 asks for the 3-leg ones only.
            var three = (await sports.GeneratePotentialBets(new GeneratePotentialBetsArgs
            {
                Selections = legs, GenParlay = true, GenRobin = true, Combos = 0b10,
                ParlayOptions = Enumerable.Range(0, 4).Select(i => new GenerateParlayOption { SelectionIndex = i, IsSelected = i != 2 }).ToList(),
            })).PotentialBets.ParlayBet;
            Assert.Equal(new[] { 0, 1, 3 }, three.Details.Select(d => d.SelectionIndex));
            Assert.Equal(Math.Pow(Dec(-110), 3) - 1, three.BetOddsMult, 6);
            Assert.Equal((3, 1), three.RobinInfo.ComboSizeInfos.Select(i => (i.ComboSize, i.NumBets)).Single());
        }

        [Fact]
        public async Task Teasers_take_only_teasable_legs_and_pay_by_their_number()
        {
            await using var s = await _fx.Start();
            var (_, sports) = await Alice();
            var legs = await Select(sports, Knicks, Eagles, Over229, Carolina);

            async Task<PotentialTeaserBet> Teaser(string details) => (await sports.GeneratePotentialBets(new GeneratePotentialBetsArgs
            {
                Selections = legs, GenTeaser = true, TeaserDetails = details,
            })).PotentialBets.TeaserBet;

            // The NFL spread is no teaser leg (Selection.IsTeasable); two legs pay -110, -120, -130 by the points.
            var two = await Teaser("0,1,2");
            Assert.Equal(new[] { 0, 2 }, two.Details.Select(d => d.SelectionIndex));
            Assert.Equal(new[] { 100 / 110.0, 100 / 120.0, 100 / 130.0 }, two.AvailableTeasers.Select(t => t.BetOddsMult), new Tolerance());
            Assert.Equal(4.5f, two.AvailableTeasers[1].SportPoints[Sport.NBA].Side);
            Assert.Equal(two.AvailableTeasers[0].BetOddsMult, two.BetOddsMult);
            // Three legs pay +180 at 4 points.
            Assert.Equal(1.8, (await Teaser("0,2,3")).AvailableTeasers[0].BetOddsMult, 6);
            // One leg is no teaser.
            var one = await Teaser("0,1");
            Assert.Empty(one.AvailableTeasers);
            Assert.Equal(ApiFaultReason.InvalidMultipleSelectionCount, one.Errors.Single().Reason);
        }

        [Fact]
        public async Task CreateBets_prices_each_wager_and_teases_its_legs()
        {
            await using var s = await _fx.Start();
            var (_, sports) = await Alice();
            var legs = await Select(sports, Knicks, Over229, Heat);

            var created = await sports.CreateBets(new[]
            {
                new CreateBetArgs { WagerType = WagerType.Straight, BetAmount = 11, RiskWin = RiskWin.Win, Selections = legs.Take(1).ToList() },
                new CreateBetArgs { WagerType = WagerType.Parlay, BetAmount = 10, RiskWin = RiskWin.Win, Selections = legs },
                new CreateBetArgs { WagerType = WagerType.RoundRobin, Combos = 1, BetAmount = 10, RiskWin = RiskWin.Win, Selections = legs },
                new CreateBetArgs { WagerType = WagerType.Teaser, TeaserBtnIndex = 1, BetAmount = 12, RiskWin = RiskWin.Win, Selections = legs.Take(2).ToList() },
            });
            var w = created.Select(r => r.Resp.Wager).ToArray();

            Assert.All(created, r => Assert.True(r.Resp.GCC_GeoLocationResponse.IsValid));
            Assert.Equal((11m, 10m), (w[0].RiskAmount, w[0].WinAmount));
            Assert.Equal((10m, 66.54m), (w[1].RiskAmount, w[1].WinAmount));
            // A round robin comes back as a parlay with its combo bit: three 2-team parlays of 10.
            Assert.Equal((WagerType.Parlay, 1, (short)3, 30m, 86.63m), (w[2].WagerType, w[2].Combos, w[2].NumberOfBets, w[2].RiskAmount, w[2].WinAmount));
            // 4½ points: Knicks +4½ becomes +9, over 229½ becomes over 225; two legs at -120 win 10 for 12.
            Assert.Equal((12m, 10m), (w[3].RiskAmount, w[3].WinAmount));
            Assert.Equal(new float?[] { 9f, 225f }, w[3].Selections.Select(l => l.Points));
            Assert.Equal(new float?[] { 4.5f, 229.5f }, w[3].Selections.Select(l => l.GamePoints));
        }

        [Fact]
        public async Task Stakes_outside_the_limits_and_legs_on_one_game_are_refused()
        {
            await using var s = await _fx.Start();
            var (_, sports) = await Alice();
            var eagles = await Select(sports, Eagles, new[] { (1001, GamePlay.Over) });

            var created = await sports.CreateBets(new[]
            {
                new CreateBetArgs { WagerType = WagerType.Straight, BetAmount = 0.5m, Selections = eagles.Take(1).ToList() },
                new CreateBetArgs { WagerType = WagerType.Straight, BetAmount = 501, Selections = eagles.Take(1).ToList() },
                new CreateBetArgs { WagerType = WagerType.Parlay, BetAmount = 10, Selections = eagles },
            });

            Assert.Equal(new[] { ApiFaultReason.MinBetRequired, ApiFaultReason.MaximumBetAmountExceeded, ApiFaultReason.ConflictingSelections },
                created.Select(r => ((ApiFault2)r.Error).Reason));
            Assert.Equal("$1.00", ((ApiFault2)created[0].Error).Properties["MinBetAmountString"]);
            var parlay = (await sports.GeneratePotentialBets(new GeneratePotentialBetsArgs { Selections = eagles, GenParlay = true })).PotentialBets.ParlayBet;
            Assert.Equal(ApiFaultReason.ConflictingSelections, parlay.Errors.Single().Reason);
            Assert.Equal(0, parlay.BetOddsMult);
        }

        [Fact]
        public async Task A_line_the_player_holds_that_moved_is_reported_as_changed()
        {
            await using var s = await _fx.Start();
            var (_, sports) = await Alice();

            var fresh = await sports.CreateSelection(new CreateSelectionArgs { GameId = 1001, Play = GamePlay.HSpread, ExpectedPoints = -3.5f, ExpectedOdds = -110 });
            var stale = await sports.CreateSelection(new CreateSelectionArgs { GameId = 1001, Play = GamePlay.HSpread, ExpectedPoints = -3f, ExpectedOdds = -110 });
            Assert.False(fresh.LineHasChanged);
            Assert.True(stale.LineHasChanged);
            Assert.Equal("-3½ -110", stale.Selection.Line);

            var held = fresh.Selection;
            held.GameOdds = -105;
            held.GameLine = "-3½ -105";
            var detail = (await sports.GeneratePotentialBets(new GeneratePotentialBetsArgs { Selections = new List<Selection> { held }, GenStraight = true }))
                .PotentialBets.StraightBets.Single().Detail;
            var changed = detail.Errors.Single();
            Assert.Equal(ApiFaultReason.LineChanged, changed.Reason);
            Assert.Equal(("-3½ -105", "-3½ -110"), ((string)changed.Properties["OldLine"], (string)changed.Properties["NewLine"]));
        }

        [Fact]
        public async Task Selling_debits_each_stake_while_the_balance_holds_and_raises_the_pending_figure()
        {
            await using var s = await _fx.Start();
            var (c, sports) = await Alice();
            var legs = await Select(sports, Knicks, Heat);
            var created = await sports.CreateBets(new[]
            {
                new CreateBetArgs { WagerType = WagerType.Straight, BetAmount = 200, Selections = legs.Take(1).ToList() },
                new CreateBetArgs { WagerType = WagerType.Straight, BetAmount = 100, Selections = legs.Skip(1).ToList() },
            });

            var sold = await sports.SellBets(new SellBetsArgs { Wagers = created.Select(r => r.Resp.Wager).ToArray() });

            // alice has 250.00 and 35.00 pending: the first stake is sold, the second is above what is left.
            var ticket = sold.SellResults[0].Resp;
            Assert.Matches(@"^\d{6}-\d{6}$", ticket.ETSN);
            Assert.Equal((200m, 181.82m), (ticket.Wager.RiskAmount, ticket.Wager.WinAmount));
            Assert.Equal("New York Knicks", ticket.Wager.Details.Single().Team);
            Assert.Equal(ApiFaultReason.InsufficientFunds, ((ApiFault2)sold.SellResults[1].Error).Reason);
            Assert.Equal((50m, 235m), (sold.Balance.Balance, sold.Balance.SportsPending));
            var balance = await c.Player.GetBalance();
            Assert.Equal((50m, 235m), (balance.Balance, balance.SportsPending));
        }

        [Fact]
        public async Task Outside_the_area_nothing_is_created_or_sold()
        {
            await using var s = await _fx.Start();
            var (_, insideSports) = await Alice();
            var wager = (await insideSports.CreateBets(new[]
            {
                new CreateBetArgs { WagerType = WagerType.Straight, BetAmount = 10, Selections = await Select(insideSports, Heat) },
            }))[0].Resp.Wager;
            var (outside, sports) = await Alice(located: false);

            var created = (await sports.CreateBets(new[]
            {
                new CreateBetArgs { WagerType = WagerType.Straight, BetAmount = 10, Selections = await Select(sports, Heat) },
            })).Single().Resp;
            var sold = await sports.SellBets(new SellBetsArgs { Wagers = new[] { wager } });

            Assert.Null(created.Wager);
            Assert.False(created.GCC_GeoLocationResponse.IsValid);
            Assert.Contains("outside", created.GCC_GeoLocationResponse.ErrorMessages.Single().Message);
            Assert.Null(sold.SellResults);
            Assert.False(sold.GCC_GeoLocationResponse.IsValid);
            Assert.Equal(250m, (await outside.Player.GetBalance()).Balance);
        }

        private sealed class Tolerance : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-9;
            public int GetHashCode(double d) => 0;
        }
    }
}
