using System.Collections.Generic;
using System.Linq;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.ViewModels.Sports;
using Xunit;

namespace MELNOVIK.Tests
{
    /// <summary>
    /// Rules of the sports bet slip that creating and placing bets rest on: which selections can
    /// go in a teaser, how parlay / round-robin wagers are described from their combo bits, how
    /// bet slip selections are keyed, and how to-win amounts are rounded.
    /// </summary>
    public class BetSlipRulesTests
    {
        // ---- Teaser eligibility (Selection.IsTeasable) ----

        [Theory]
        // whole-game spread and totals on the teaser sports qualify
        [InlineData(Sport.NBA, Period.Game, 0, GamePlay.HSpread, true)]
        [InlineData(Sport.CFB, Period.Game, 0, GamePlay.Over, true)]
        [InlineData(Sport.CBB, Period.Game, 0, GamePlay.Under, true)]
        // money lines are never teased
        [InlineData(Sport.NBA, Period.Game, 0, GamePlay.HML, false)]
        [InlineData(Sport.CFB, Period.Game, 0, GamePlay.VML, false)]
        // only the whole game, and no props
        [InlineData(Sport.NBA, Period.H1, 0, GamePlay.HSpread, false)]
        [InlineData(Sport.CBB, Period.Game, 7, GamePlay.Over, false)]
        // sports outside the teaser list
        [InlineData(Sport.MLB, Period.Game, 0, GamePlay.Over, false)]
        [InlineData(Sport.NHL, Period.Game, 0, GamePlay.HSpread, false)]
        public void TeaserEligibility(Sport sport, Period period, int propTypeId, GamePlay play, bool expected)
        {
            var selection = new Selection { Sport = sport, Period = period, PropTypeId = propTypeId, Play = play };

            Assert.Equal(expected, selection.IsTeasable);
        }

        // ---- Parlay / round-robin description of a created wager (VmUnsoldWager) ----

        [Theory]
        // CreateBets sends one combo size as the bit 1 << (ComboSize - 2); the wager description
        // decodes it back: e.g. 3 parlays of 2 teams out of 3 legs, 4 parlays of 3 out of 4.
        [InlineData(3, 2, 3, "3 Parlays of 2 Teams")]
        [InlineData(4, 3, 4, "4 Parlays of 3 Teams")]
        [InlineData(10, 2, 5, "10 Parlays of 2 Teams")]
        [InlineData(10, 3, 5, "10 Parlays of 3 Teams")]
        public void RoundRobinComboBitDescribesTeamsPerParlay(short numberOfBets, int comboSize, int legs, string expected)
        {
            var wager = new WagerUnsold
            {
                WagerType = WagerType.Parlay,
                NumberOfBets = numberOfBets,
                Combos = 1 << (comboSize - 2),
                Selections = Enumerable.Range(0, legs).Select(_ => new Selection()).ToList(),
            };

            Assert.Equal(expected, new VmUnsoldWager(wager).WagerDesc);
        }

        [Theory]
        // Without combos every leg is one team of a single parlay.
        [InlineData(2, "1 Parlay of 2 Teams")]
        [InlineData(5, "1 Parlay of 5 Teams")]
        public void StraightParlayUsesEveryLeg(int legs, string expected)
        {
            var wager = new WagerUnsold
            {
                WagerType = WagerType.Parlay,
                NumberOfBets = 1,
                Combos = 0,
                Selections = Enumerable.Range(0, legs).Select(_ => new Selection()).ToList(),
            };

            Assert.Equal(expected, new VmUnsoldWager(wager).WagerDesc);
        }

        [Theory]
        // Teasers show the server's description; other wager types have none.
        [InlineData(WagerType.Teaser, "6 pt Football Teaser", "6 pt Football Teaser")]
        [InlineData(WagerType.Straight, "ignored", null)]
        public void NonParlayDescriptions(WagerType type, string desc, string expected)
        {
            var wager = new WagerUnsold { WagerType = type, Desc = desc, Selections = new List<Selection>() };

            Assert.Equal(expected, new VmUnsoldWager(wager).WagerDesc);
        }

        // ---- Bet slip keys (SelectionKey) ----

        [Theory]
        // A tournament selection is keyed by team number, any other by its play.
        [InlineData(Sport.TNT, GamePlay.None, 7, "10:7")]
        [InlineData(Sport.NFL, GamePlay.VSpread, 0, "10:VSpread")]
        [InlineData(Sport.SOC, GamePlay.Draw, 0, "10:Draw")]
        public void KeyFromSelection(Sport sport, GamePlay play, int teamNum, string expected)
        {
            var selection = new Selection { GameId = 10, Sport = sport, Play = play, TntTeamNum = teamNum };

            Assert.Equal(expected, SelectionKey.FromSelection(selection).ToString());
        }

        // ---- To-win rounding (Currency.RoundFull) ----

        [Theory]
        // Straight bets round the to-win to the nearest full unit, half away from zero
        // (RoundDirection.Default); teaser and card to-win amounts round down
        // (RoundDirection.TowardZero). Cents currency: base 1, exponent -2.
        [InlineData(95.555, Currency.RoundDirection.Default, 95.56)]
        [InlineData(95.554, Currency.RoundDirection.Default, 95.55)]
        [InlineData(95.559, Currency.RoundDirection.TowardZero, 95.55)]
        [InlineData(95.551, Currency.RoundDirection.AwayFromZero, 95.56)]
        public void ToWinRounding(double toWin, Currency.RoundDirection direction, double expected)
        {
            var cents = new Currency { FullRoundBase = 1, FullRoundExp = -2 };

            Assert.Equal((decimal)expected, cents.RoundFull((decimal)toWin, direction));
        }
    }
}
