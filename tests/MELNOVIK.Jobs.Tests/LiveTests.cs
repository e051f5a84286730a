using System.Linq;
using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>A live bet placed from the live inventory, and one refused outside the allowed area, as a player
    /// does them on the device (prices held still, so the line the player tapped is the one sold).</summary>
    public class LiveTests : JobTest
    {
        protected override string[] ServerSettings => new[] { "--LiveTick=01:00:00" };

        /// <summary>Opens Live Betting, taps the away side of the first game and types the stake.</summary>
        static string SlipWithStake(Phone phone, string stake)
        {
            SignIn(phone, "alice", "Alice#2024pw");
            phone.Tap("button \"Live Betting\"");
            phone.Tap("Harbor City Hawks");
            return phone.Type("Risk amount", stake);
        }

        [Fact]
        public void A_live_bet_is_placed_and_the_balance_panel_shows_it()
        {
            using var phone = Start();
            var slip = SlipWithStake(phone, "20");
            Assert.Contains("Point Spread", slip);
            Assert.Contains("button \"Place Bet\"\n", slip);

            var results = phone.Tap("button \"Place Bet\"");
            Assert.Contains("Bet Successfully Placed", results);
            Assert.Contains("Risk: 20.00", results);
            Assert.Matches(@"Ticket No\. 5\d{5}-", results);

            phone.Do("back");
            var home = phone.Do("back");
            Assert.Contains("$230.00", home);
            Assert.Contains("$20.00", home); // live pending
            Assert.Contains("Rate the app", home);
        }

        [Fact]
        public void The_last_live_stake_is_offered_again_after_a_restart()
        {
            using (var phone = Start())
            {
                SlipWithStake(phone, "20");
                Assert.Contains("Bet Successfully Placed", phone.Tap("button \"Place Bet\""));
            }

            using var again = Start();
            SignIn(again, "alice", "Alice#2024pw");
            again.Tap("button \"Live Betting\"");
            Assert.Matches(@"Risk amount\s+\[\d+\] entry """": 20\.00", again.Tap("Harbor City Hawks"));
        }

        [Fact]
        public void A_live_bet_outside_the_allowed_area_is_refused()
        {
            using var phone = new Phone(Server, "Belvinia", Data, "--position", "48.85,2.35");
            Assert.Contains("Minimum risk amount", SlipWithStake(phone, "0.5"));
            phone.Type("Risk amount", "20");

            var refused = phone.Tap("button \"Place Bet\"");
            Assert.Contains("We Cannot Place Your Bet", refused);
            Assert.Contains("outside the permitted area", refused);

            phone.Tap("button \"Cancel\"");
            Assert.Contains("$250.00", phone.Do("back"));
        }
    }

    /// <summary>The live inventory over the live hub: the games of the first sport with their prices and scores,
    /// updated as the hub pushes moves (one game moves every second here).</summary>
    public class LiveInventoryTests : JobTest
    {
        protected override string[] ServerSettings => new[] { "--LiveTick=00:00:01" };

        static string Games(string screen)
            => string.Join("\n", screen.Split('\n').SkipWhile(l => !l.Contains("Continental Basketball League")).TakeWhile(l => !l.Contains("Risk amount")));

        [Fact]
        public void The_live_games_are_listed_and_a_push_updates_them()
        {
            using var phone = Start();
            SignIn(phone, "alice", "Alice#2024pw");
            var live = phone.Tap("button \"Live Betting\"");
            Assert.Matches(@"\] Basketball\n.*\] Soccer\n.*\] Hockey\n\s*Basketball\n", live);
            Assert.Contains("- Harbor City Hawks | Lakeside Lions", live);
            Assert.Contains("- River Valley Rapids | Summit Peaks", live);

            var later = phone.Do("wait 6000");
            Assert.NotEqual(Games(live), Games(later));
        }
    }
}
