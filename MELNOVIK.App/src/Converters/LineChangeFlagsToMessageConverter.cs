/*
 * Picks one of three settable messages from a live line's change flags. When both points and odds
 * changed, the combined message wins over either single one.
 */
using MELNOVIK.ViewModels.Live;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Gives the message for what changed on a live bet's line; null when nothing changed.
    /// </summary>
    public class LineChangeFlagsToMessageConverter : BindableObject, IValueConverter
    {
        public string PointsChangeMessage { get; set; }
        public string OddsChangeMessage { get; set; }
        public string PointsAndOddsChangeMessage { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a value that is not a set of flags counts as no change, so the result is
            // null.
            var flags = value is LineChangeFlags f ? f : LineChangeFlags.None;

            var points = flags.HasFlag(LineChangeFlags.Points);
            var odds = flags.HasFlag(LineChangeFlags.Odds);

            // This check must come first because a value with both flags would otherwise match the
            // points-only case; for example, Points|Odds gives PointsAndOddsChangeMessage.
            if (points && odds)
                return PointsAndOddsChangeMessage;
            if (points)
                return PointsChangeMessage;
            if (odds)
                return OddsChangeMessage;
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
