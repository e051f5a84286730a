using Xunit;

namespace MELNOVIK.Jobs.Tests
{
    /// <summary>A parlay card's quote, contest picks made and submitted, and a pool's standings, as alice does
    /// them on the device against the seeded card 501 and contest 1.</summary>
    public class CardsAndContestsTests : JobTest
    {
        [Fact]
        public void A_card_quote_shows_the_bet_limits_and_the_payout_of_the_lines_picked()
        {
            using var phone = Start();
            SignIn(phone, "alice", "Alice#2024pw");
            phone.Tap("button \"Parlay Cards\"");
            phone.Tap("Pro Football Parlay Card");
            phone.Tap("1. Buffalo +3.5");
            // With only two selections the card shows the minimum-selection message and no
            // Continue button.
            var tooFew = phone.Tap("5. Miami");
            Assert.Contains("At least 3 selections are required", tooFew);
            Assert.DoesNotContain("button \"Continue\"", tooFew);

            // A third selection meets the minimum, so the message goes away and Continue appears.
            Assert.DoesNotContain("At least 3 selections are required", phone.Tap("13. Detroit PK"));
            var quote = phone.Tap("button \"Continue\"");
            Assert.Contains("=== Card Bet ===", quote);
            // The quote shows the card's bet limits, from 2.00 to 50.00.
            Assert.Contains("2.00 - 50.00", quote);
            var payout = phone.Type("entry \"\"", "10");
            // For a $10 stake the quote shows a payout of 60.00, and Place Bet must still be
            // disabled.
            Assert.Contains("60.00", payout);
            Assert.Contains("button \"Place Bet\" (disabled)", payout);
        }

        [Fact]
        public void Picks_made_on_the_play_slip_are_submitted_and_seen_in_the_entry_details()
        {
            using var phone = Start();
            SignIn(phone, "alice", "Alice#2024pw");
            phone.Tap("button \"Contests\"");
            phone.Tap("My Entries");
            phone.Tap("Entry #1");
            phone.Tap("button \"Make Picks\"");
            // Four picks are made here; the fifth, 223. OVER, still leaves Continue hidden until
            // the exact total score is typed.
            foreach (var pick in new[] { "201. Chicago", "206. Tampa Bay", "211. OVER", "213. Cincinnati" })
                phone.Tap(pick);
            Assert.DoesNotContain("button \"Continue\"", phone.Tap("223. OVER"));
            phone.Type("entry \"Exact total score\"", "41");

            // The confirmation repeats the tiebreaker value that was typed, 41.
            var confirm = phone.Tap("button \"Continue\"");
            Assert.Contains("Total Score 41", confirm);
            Assert.Contains("Your picks were successfully submitted", phone.Tap("button \"Submit Picks\""));
            var details = phone.Tap("button \"OK\"");
            // After submitting, the entry details show all five picks for the current leg.
            Assert.Contains("Leg 2 - Week 2 (Current) | 5 of 5 picks submitted", details);

            var picks = phone.Tap("Leg 2 - Week 2");
            Assert.Contains("206. Tampa Bay −3.0", picks);
            Assert.Contains("Your prediction: 41", picks);
        }

        [Fact]
        public void Standings_list_the_pools_and_a_pools_places()
        {
            using var phone = Start();
            SignIn(phone, "alice", "Alice#2024pw");
            phone.Tap("button \"Contests\"");
            phone.Tap("Standings and Results");
            var standings = phone.Tap("Week 1");

            Assert.Contains("Official", standings);
            // "2T" marks a shared second place held by two entries; `\s+` lets the match ignore
            // column spacing, and the disqualified entry is listed as DQ.
            Assert.Matches(@"2T\s+BobB #1\s+2\s+2T\s+CarolC #1", standings);
            Assert.Matches(@"DQ\s+AliceA #2", standings);
        }
    }
}
