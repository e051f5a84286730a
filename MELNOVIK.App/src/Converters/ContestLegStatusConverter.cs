/*
 * Turns a contest leg, given directly or taken from an entry's leg, into a status line for
 * display. For an active leg, the line includes its pick cutoff, formatted in the binding's
 * culture.
 */
using System;
using System.Globalization;
using MELNOVIK.Model.Contests;
using MELNOVIK.ViewModels.Contests;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Where a contest leg stands, for a ContestLeg or an entry's leg (EntryLeg): while it is active,
    /// when its picks are due. Anything else gives null.
    /// </summary>
    public class ContestLegStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A ContestLeg is used as it is; otherwise the Leg of an EntryLeg is taken. A null Leg
            // or any other type of value ends in null.
            var leg = value as ContestLeg ?? (value as EntryLeg)?.Leg;
            if (leg == null)
                return null;

            switch (leg.LegStatus)
            {
                case ContestLegStatus.New:
                    return "Picks not yet open";
                case ContestLegStatus.Active:
                    // Day and month names and the AM/PM marker come from the binding's culture, so
                    // this text changes with that culture.
                    return "Picks due by " + leg.PickCutoff.ToString("ddd MMM d, h:mm tt", culture);
                case ContestLegStatus.ActiveClosed:
                    return "Picks closed, awaiting results";
                case ContestLegStatus.Graded:
                    return "Graded";
                case ContestLegStatus.Published:
                    return "Results published";
                case ContestLegStatus.INACTIVE_TOO_MANY_MISSED:
                    return "Inactive: too many legs missed";
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
