using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MELNOVIK.Model;
using MELNOVIK.Model.Contests;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Contests;
using MELNOVIK.ServiceModel.GeoComply;
using MELNOVIK.ServiceModel.Sports;
using Xunit;
using static MELNOVIK.Server.Tests.AppClient;

namespace MELNOVIK.Server.Tests
{
    /// <summary>The card quote's payout rules and the contest's pick rules, through the app's 027 clients.</summary>
    [Collection(ServerCollection.Name)]
    public sealed class CardsAndContestsRulesTests
    {
        private readonly ServerFixture _fx;
        public CardsAndContestsRulesTests(ServerFixture fx) { _fx = fx; }

        private static CreateCardBetArgs Card(params (int Number, float Points)[] lines) => new CreateCardBetArgs
        {
            CardId = 501, Selections = lines.Select(l => new CardSelectionArgs { GameNumber = l.Number, ExpectedPoints = l.Points }).ToList(),
        };

        /// <summary>The seeded player's session after a geolocation check at the position.</summary>
        private static async Task<AppClient> Located(double lat, double lon)
        {
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            await c.App.GCC_GetLicense(new GCC_LicenseRequest { OldLicenseString = "" });
            await MoveTo(c, lat, lon);
            return c;
        }

        private static Task<GCC_GeoLocationResponse> MoveTo(AppClient c, double lat, double lon) => c.App.GCC_DecryptAndValidate(new GCC_GeoLocationRequest
        {
            EncryptedResponseFromValneRia = string.Format(CultureInfo.InvariantCulture, "{{\"Latitude\":{0},\"Longitude\":{1}}}", lat, lon),
        });

        private static CreateSportsBetArgs Picks(string selections, int? tieBreaker = 41, int entryId = 7001)
            => new CreateSportsBetArgs { ContestId = 1, EntryId = entryId, Selections = selections, TieBreakerScore = tieBreaker };

        [Fact]
        public async Task A_card_quote_pays_from_the_table_for_its_number_of_selections_up_to_the_lowest_line_limit()
        {
            await using var s = await _fx.Start();
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            var cards = c.CreateMobileSportsService();

            var three = await cards.CreateCardBet(Card((1, 3.5f), (6, 1.5f), (11, 47.5f)));
            Assert.Equal((6d, 2m, 100m, 5000m), (three.Odds, three.MinimumRiskAmount, three.MaximumRiskAmount, three.MaximumWinAmount));
            Assert.All(three.Selections, sel => Assert.Null(sel.Errors));

            var four = await cards.CreateCardBet(Card((1, 3.5f), (6, 1.5f), (11, 47.5f), (13, 0f)));
            Assert.Equal((10d, 50m), (four.Odds, four.MaximumRiskAmount));
            Assert.Equal(13, four.Selections.Single(sel => sel.IsLimitingSelection).GameNumber);
        }

        [Fact]
        public async Task A_card_quote_refuses_too_few_games_and_unallowed_hookups_and_flags_moved_points()
        {
            await using var s = await _fx.Start();
            var (c, _) = await LoggedIn("alice", "Alice#2024pw");
            var cards = c.CreateMobileSportsService();

            Assert.Equal(ApiFaultReason.InvalidMinGameCount, await FaultOf(() => cards.CreateCardBet(Card((1, 3.5f), (6, 1.5f)))));
            Assert.Equal(ApiFaultReason.ConflictingSelections, await FaultOf(() => cards.CreateCardBet(Card((1, 3.5f), (3, 44.5f), (6, 1.5f), (11, 47.5f)))));
            Assert.Equal(ApiFaultReason.GameOrPropNotOffered, await FaultOf(() => cards.CreateCardBet(Card((1, 3.5f), (6, 1.5f), (99, 1f)))));

            var moved = await cards.CreateCardBet(Card((1, 2.5f), (6, 1.5f), (11, 47.5f)));
            var error = Assert.Single(moved.Selections.Single(sel => sel.GameNumber == 1).Errors);
            Assert.Equal(ApiFaultReason.Card_PointsChanged, error.Reason);
            Assert.Equal(3.5f, moved.Selections.Single(sel => sel.GameNumber == 1).Points);
        }

        [Fact]
        public async Task Contest_picks_keep_the_legs_number_one_per_game_with_the_tie_breaker_on_the_players_own_entry()
        {
            await using var s = await _fx.Start();
            var c = await Located(40.22, -74.75);
            var contest = c.CreateMobileContestService();

            Assert.Equal(ApiFaultReason.InvalidMinGameCount, await FaultOf(() => contest.CreateSportsBet(Picks("201,206,211,213"))));
            Assert.Equal(ApiFaultReason.ContestPicksExceeded, await FaultOf(() => contest.CreateSportsBet(Picks("201,206,211,213,217,223"))));
            Assert.Equal(ApiFaultReason.ConflictingSelections, await FaultOf(() => contest.CreateSportsBet(Picks("201,203,206,211,213"))));
            Assert.Equal(ApiFaultReason.GameOrPropNotOffered, await FaultOf(() => contest.CreateSportsBet(Picks("101,206,211,213,223"))));
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => contest.CreateSportsBet(Picks("201,206,211,213,223", tieBreaker: null))));
            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => contest.CreateSportsBet(Picks("201,206,211,213,223", entryId: 7003))));

            var made = await contest.CreateSportsBet(Picks("201,206,211,213,223"));
            Assert.True(made.GCC_GeoLocationResponse.IsValid);
            Assert.True(made.GeoComplyPositionValidationResp.IsValid);
            var details = made.Wager.Details.Cast<ContestWagerDetailSports>().ToList();
            Assert.Equal(new[] { 201, 206, 211, 213, 223 }, details.Where(d => d.Play != GamePlay.CorrectTotalScore).Select(d => d.GameNumber));
            Assert.Equal(41f, details.Single(d => d.Play == GamePlay.CorrectTotalScore).Points);
        }

        [Fact]
        public async Task Picks_are_submitted_only_inside_the_area_and_once_a_leg_and_then_stand_in_the_entry_details()
        {
            await using var s = await _fx.Start();
            var c = await Located(40.22, -74.75);
            var contest = c.CreateMobileContestService();
            var made = await contest.CreateSportsBet(Picks("201,206,211,213,223"));

            await MoveTo(c, 42.36, -71.06);
            var outside = await contest.SubmitSportsBet(new SubmitSportsBetArgs { Wager = made.Wager });
            Assert.False(outside.GCC_GeoLocationResponse.IsValid);
            Assert.False(outside.GeoComplyPositionValidationResp.IsValid);
            Assert.Null(outside.Wager);
            var refused = await contest.CreateSportsBet(Picks("201,206,211,213,223"));
            Assert.False(refused.GCC_GeoLocationResponse.IsValid);
            Assert.Null(refused.Wager);
            Assert.DoesNotContain((await contest.GetEntryDetails(new GetEntryDetailsArgs { EntryId = 7001 })).Wagers, w => w.Leg == 2);

            await MoveTo(c, 40.22, -74.75);
            var sold = await contest.SubmitSportsBet(new SubmitSportsBetArgs { Wager = made.Wager });
            Assert.False(string.IsNullOrEmpty(sold.ETSN));
            var entry = await contest.GetEntryDetails(new GetEntryDetailsArgs { EntryId = 7001 });
            Assert.Equal(2, entry.CurrentLeg.Leg);
            Assert.Equal(6, entry.Wagers.Single(w => w.Leg == 2).Details.Count);
            Assert.Equal(5, (await contest.GetActiveEntries()).EntryGroups.Single().Entries.Single(e => e.Id == 7001).ExistingCurrentLegWagers);

            Assert.Equal(ApiFaultReason.GeneralError, await FaultOf(() => contest.SubmitSportsBet(new SubmitSportsBetArgs { Wager = made.Wager })));
            Assert.Equal(ApiFaultReason.ContestPicksExceeded, await FaultOf(() => contest.CreateSportsBet(Picks("202,205,212,214,224"))));
        }

        [Fact]
        public async Task Standings_rank_by_points_share_tied_places_and_disqualify_an_entry_short_of_picks()
        {
            await using var s = await _fx.Start();
            var (c, _) = await LoggedIn("bob", "Bob#2024pw");
            var contest = c.CreateMobileContestService();
            var pools = await contest.GetStandingsList();
            Assert.Equal(new[] { "Week 1", "Season" }, pools.Pools.Select(p => p.PoolDesc));

            var week1 = await contest.GetStandings(new GetStandingsArgs { ContestPoolId = pools.Pools[0].Id });
            var places = week1.Places.SelectMany(p => p.Entries.Select(e => (p.Place, e.EntryDesc, e.Points, e.TieFlag))).ToList();
            Assert.Equal(new[]
            {
                (1, "AliceA #1", 3m, false), (2, "BobB #1", 2m, true), (2, "CarolC #1", 2m, true),
                (PoolResultsEntry.PLACE_DQ_NUMPICKS, "AliceA #2", 0m, false),
            }, places);
        }
    }
}
