/*
 * Checks the Odds value type: turning a stake into a to-win amount and back, American and decimal
 * text, the empty value, equality, comparison with a float and the explicit conversion to decimal.
 */
using EVROLIN.Model;
using Xunit;

namespace MELNOVIK.Tests
{
    public class OddsTests
    {
        /// <summary>
        /// Each row fits profit = stake × (decimal − 1), with American text of +100 × (decimal − 1)
        /// at decimal 2 or above and −100 ÷ (decimal − 1) below it: 2.5 gives +150 and 1.5 gives
        /// −200.
        /// </summary>
        [Theory]
        // +150 (decimal 2.5): 100 staked wins 150
        [InlineData(2.5, 100, 150, "+150")]
        // -200 (decimal 1.5): 100 staked wins 50
        [InlineData(1.5, 100, 50, "-200")]
        // even money (decimal 2): written +100
        [InlineData(2.0, 40, 40, "+100")]
        public void ToWinAndBetAmountsAreInverse(double decimalOdds, double stake, double toWin, string american)
        {
            var odds = new Odds((decimal)decimalOdds);

            Assert.Equal((decimal)toWin, odds.CalculateToWinAmount((decimal)stake));
            Assert.Equal((decimal)stake, odds.CalculateBetAmount((decimal)toWin));
            Assert.Equal(american, odds.ToString(OddsFormat.American));
            Assert.Equal(american, odds.ToString());
        }

        [Fact]
        public void DecimalFormatEmptyOddsAndComparisons()
        {
            var odds = new Odds(1.91m);

            Assert.Equal("1.91", odds.ToString(OddsFormat.Dec));
            // 1.91 gives −100 ÷ 0.91 ≈ −109.9, so the American text is rounded to a whole number.
            Assert.Equal("-110", odds.ToString(OddsFormat.American));
            Assert.Equal(string.Empty, Odds.Empty.ToString());
            Assert.True(odds != Odds.Empty);
            Assert.True(odds == new Odds(1.91m));
            Assert.True(odds < 2f);
            Assert.False(odds > 2f);
            Assert.Equal(1.91m, (decimal)odds);
        }
    }
}
