/*
 * Each test builds a converter, sets its properties, calls Convert through the shared helper and
 * compares the result. Some rows use statuses or values that have no property set, to show what
 * the converter then returns. The decimal-entry test works differently: it attaches the behaviour
 * to an entry, sets Text and reads back what remains. No state is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MELNOVIK.Behaviors;
using MELNOVIK.Controls;
using MELNOVIK.Converters;
using MELNOVIK.Geolocation;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Cashier;
using MELNOVIK.Model.Contests;
using MELNOVIK.Model.Sports;
using MELNOVIK.ViewModels.Contests;
using Xamarin.Forms;
using Xunit;

namespace MELNOVIK.Tests
{
    /// <summary>
    /// The value converters and entry behaviours of the views (MELNOVIK.App): the Convert methods are called
    /// directly, as a binding would call them.
    /// </summary>
    public class ConvertersAndBehaviorsTests
    {
        /// <summary>
        /// Every converter call here uses the invariant culture, an object target type and no
        /// converter parameter.
        /// </summary>
        static object Convert(IValueConverter converter, object value) =>
            converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);

        /// <summary>
        /// The null row shows that a missing flag gives the same result as false, here FalseValue,
        /// which is null.
        /// </summary>
        [Theory]
        [InlineData(true, "chevron")]
        [InlineData(false, null)]
        [InlineData(null, null)]
        public void BoolToString_picks_the_value_of_the_flag(object flag, string expected)
        {
            var converter = new BoolToStringConverter { TrueValue = "chevron", FalseValue = null };
            Assert.Equal(expected, Convert(converter, flag));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BoolToColor_maps_and_maps_back(bool flag)
        {
            var converter = new BoolToColorConverter { TrueColor = Color.Black, FalseColor = Color.LightGray };
            var color = (Color)Convert(converter, flag);
            Assert.Equal(flag ? Color.Black : Color.LightGray, color);
            // ConvertBack turns each configured colour back into its flag, so the mapping
            // round-trips.
            Assert.Equal(flag, converter.ConvertBack(color, typeof(bool), null, CultureInfo.InvariantCulture));
        }

        [Theory]
        [InlineData(SightlineEnrollmentStatus.Enrolled, true, false, false)]
        [InlineData(SightlineEnrollmentStatus.NotEnrolled, false, true, false)]
        [InlineData(SightlineEnrollmentStatus.Unknown, false, false, true)]
        [InlineData(SightlineEnrollmentStatus.Declined, false, false, true)]
        [InlineData(SightlineEnrollmentStatus.Failed, false, false, true)]
        public void Sightline_cashier_shows_one_view_per_enrollment_status(SightlineEnrollmentStatus status, bool enrolled, bool notEnrolled, bool other)
        {
            // The three converters of the Sightline deposit and withdrawal pages.
            Assert.Equal(enrolled, Convert(new SightlineEnrollmentStatusToBooleanConverter { EnrolledValue = true }, status));
            // Each instance sets only the statuses that should show its view; the rows show that
            // every other status then converts to false.
            Assert.Equal(notEnrolled, Convert(new SightlineEnrollmentStatusToBooleanConverter { NotEnrolledValue = true }, status));
            // Unknown, Declined and Failed all share this third view.
            Assert.Equal(other, Convert(new SightlineEnrollmentStatusToBooleanConverter { UnknownValue = true, DeclinedValue = true, FailedValue = true }, status));
        }

        [Theory]
        [InlineData(ContestPoolStatus.Pending, "In progress")]
        [InlineData(ContestPoolStatus.Published, "Unofficial")]
        [InlineData(ContestPoolStatus.Official, "Official")]
        public void ContestPoolStatus_gives_the_text_set_for_the_status(ContestPoolStatus status, string expected)
        {
            // One configured text per pool status.
            var converter = new ContestPoolStatusConverter { PendingValue = "In progress", PublishedValue = "Unofficial", OfficialValue = "Official" };
            Assert.Equal(expected, Convert(converter, status));
        }

        [Theory]
        [InlineData(BoundaryResult.Outside, "out", LocationPrefOption.NoTracking)]
        [InlineData(BoundaryResult.InsideNear, "near", LocationPrefOption.OnDemand)]
        [InlineData(BoundaryResult.Unknown, null, LocationPrefOption.NotSpecified)]
        public void BoundaryResult_converters_pick_the_value_of_the_result(BoundaryResult result, string text, LocationPrefOption option)
        {
            var toText = new BoundaryResultToStringConverter { Outside = "out", InsideNear = "near" };
            var toOption = new BoundaryResultToLocationPrefOptionConverter { Outside = LocationPrefOption.NoTracking, InsideNear = LocationPrefOption.OnDemand };
            // Unknown has no value set on either converter, and the row expects null text and
            // LocationPrefOption.NotSpecified.
            Assert.Equal(text, Convert(toText, result));
            Assert.Equal(option, Convert(toOption, result));
        }

        [Theory]
        [InlineData(LocationPrefOption.OnDemand, "Locate on demand")]
        [InlineData(LocationPrefOption.Always, "Always")]
        public void LocationPrefOption_text_falls_back_to_the_name(LocationPrefOption option, string expected)
        {
            // Always has no text set, so the row expects the enum name itself.
            Assert.Equal(expected, Convert(new LocationPrefOptionToStringConverter { OnDemand = "Locate on demand" }, option));
        }

        [Theory]
        [InlineData(PlayerEmailAddressStatus.Unverified, "Unverified")]
        [InlineData(PlayerEmailAddressStatus.PseudoVerified, "Verified")]
        [InlineData(PlayerEmailAddressStatus.DeletedWasVerified, "Deleted")]
        public void Email_status_text(PlayerEmailAddressStatus status, string expected)
        {
            // Uses a default-constructed converter: PseudoVerified reads as "Verified" and
            // DeletedWasVerified as "Deleted".
            Assert.Equal(expected, Convert(new PlayerEmailAddressStatusToStringConverter(), status));
        }

        /// <summary>
        /// By default the pick is graded and a spread play, so each call sets only what a row
        /// varies.
        /// </summary>
        static ContestWagerDetailSports Pick(WagerResult result, bool graded = true, GamePlay play = GamePlay.VSpread) =>
            new ContestWagerDetailSports { Graded = graded, Result = result, Play = play };

        [Fact]
        public void Win_loss_record_counts_graded_picks_and_leaves_out_the_tiebreaker()
        {
            // Worked: among graded non-tiebreaker picks, Win and WinHalf give 2 wins, Lose gives 1
            // loss and Push gives 1 push. The ungraded win and the CorrectTotalScore pick are left
            // out, so the result is 2-1-1.
            var picks = new List<ContestWagerDetailSports>
            {
                Pick(WagerResult.Win), Pick(WagerResult.WinHalf), Pick(WagerResult.Lose), Pick(WagerResult.Push),
                Pick(WagerResult.Win, graded: false), Pick(WagerResult.Win, play: GamePlay.CorrectTotalScore),
            };
            var converter = new WagerDetailsToWinLosRecordTextConverter { Prefix = " (", Suffix = ")" };
            Assert.Equal(" (2-1-1)", Convert(converter, picks));
            // With no graded pick, the result is empty and carries neither the prefix nor the
            // suffix.
            Assert.Equal(string.Empty, Convert(converter, new List<ContestWagerDetailSports> { Pick(WagerResult.Pending, graded: false) }));
        }

        [Theory]
        [InlineData(true, 21, 17, 40f, "Actual total: 38 (off by 2)")]
        [InlineData(true, null, 17, 40f, "Actual total: pending")]
        [InlineData(false, 21, 17, 40f, "Actual total: pending")]
        public void Total_score_tiebreaker_result(bool graded, int? vScore, int? hScore, float points, string expected)
        {
            // Worked: 21 + 17 = 38 against the 40 picked, off by 2. A missing score or an ungraded
            // detail gives "pending".
            var detail = new ContestWagerDetailSports { Graded = graded, VScore = vScore, HScore = hScore, Points = points, Play = GamePlay.CorrectTotalScore };
            Assert.Equal(expected, Convert(new TotalScoreTiebreakerToResultTextConverter(), detail));
        }

        [Fact]
        public void Weekly_ending_balance_adds_the_weeks_totals_to_the_balance_forward()
        {
            var week = new AcctHistSummaryItem
            {
                BalanceForward = 100m, TicketsSold = -50m, TicketsPaid = 80m, Casino = 0m, DepWD = 20m, Tax = -5m, Adjustments = 1.5m,
            };
            // Worked: 100 − 50 + 80 + 0 + 20 − 5 + 1.5 = 146.5, the balance forward plus every
            // field of the week.
            Assert.Equal(146.5m, Convert(new WeeklyAccountHistoryEndingBalanceConverter(), week));
        }

        [Theory]
        [InlineData(MandatoryPickStatus.Mandatory, "Red")]
        [InlineData(MandatoryPickStatus.MandatorySelected, "Green")]
        [InlineData(MandatoryPickStatus.Optional, "Blue")]
        public void Mandatory_pick_colour(MandatoryPickStatus status, string expected)
        {
            var converter = new ContestMandatoryPickStatusColorConverter { MandatoryColor = Color.Red, MandatorySelectedColor = Color.Green, OptionalColor = Color.Blue };
            // The expected colour is rebuilt from hex, so the row checks the actual colour value
            // and not just its name.
            Assert.Equal(Color.FromHex(ColorHex(expected)), Convert(converter, status));
        }

        [Theory]
        [InlineData(PickSelectionType.Selected, "Green")]
        [InlineData(PickSelectionType.Unselected, "Red")]
        [InlineData(PickSelectionType.Disabled, "Blue")]
        public void Pick_selection_colour(PickSelectionType type, string expected)
        {
            // Selected maps to TrueColor, Unselected to FalseColor and Disabled to DisableColor.
            var converter = new PickSelectionTypeToColorConverter { TrueColor = Color.Green, FalseColor = Color.Red, DisableColor = Color.Blue };
            Assert.Equal(Color.FromHex(ColorHex(expected)), Convert(converter, type));
        }

        /// <summary>
        /// Only Red and Green are named; any other name gives blue.
        /// </summary>
        static string ColorHex(string name) => name == "Red" ? "#FF0000" : name == "Green" ? "#008000" : "#0000FF";

        [Theory]
        [InlineData("12.345", "12.34")]
        [InlineData("1.2.3", "1.2")]
        [InlineData("0.5", "0.5")]
        [InlineData("   ", "")]
        [InlineData("1a2", "12")]
        public void Decimal_entry_keeps_a_money_amount(string typed, string expected)
        {
            // The cashier amount entries (card deposit, PayPal and VIP Preferred pages).
            var entry = new CustomEntry();
            // The behaviour is attached before Text is set, so the assignment passes through it.
            entry.Behaviors.Add(new EntryDecimalValidateBehavior());
            entry.Text = typed;
            // Worked: "12.345" is cut to two decimals, not rounded, giving 12.34; "1.2.3" stops
            // before the second dot; a letter is dropped, so "1a2" becomes 12; whitespace-only
            // text becomes empty.
            Assert.Equal(expected, entry.Text);
        }
    }
}
