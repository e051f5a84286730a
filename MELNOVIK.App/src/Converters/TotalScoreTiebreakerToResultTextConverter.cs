using System;
using System.Globalization;
using MELNOVIK.Model.Contests;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Result line of a total score tiebreaker pick: the actual total once the game is graded
    /// with both scores, and how far the prediction was from it.
    /// </summary>
    public class TotalScoreTiebreakerToResultTextConverter : BindableObject, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is ContestWagerDetailSports detail))
                return null;

            if (!detail.Graded || !detail.VScore.HasValue || !detail.HScore.HasValue)
                return "Actual total: pending";

            var total = detail.VScore.Value + detail.HScore.Value;
            var difference = Math.Abs((decimal)detail.Points - total);
            return $"Actual total: {total} (off by {difference:0.#})";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
