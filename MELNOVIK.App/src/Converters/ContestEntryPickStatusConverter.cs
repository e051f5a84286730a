using System;
using System.Globalization;
using MELNOVIK.Model.Contests;
using MELNOVIK.ViewModels.Contests;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Pick progress of an active entry's current leg: "Pick made"/"No pick made" for a single
    /// wager, otherwise "N of M picks made". Null when the entry has no current leg.
    /// </summary>
    public class ContestEntryPickStatusConverter : BindableObject, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var entry = value as MELNOVIK.ViewModels.Contests.Entry;
            var leg = entry?.ContainingGroup?.CurrentLeg;
            if (leg == null)
                return null;

            if (entry.WagerFormat == WagerFormat.SingleWager)
                return entry.PicksMade > 0 ? "Pick made" : "No pick made";

            return $"{entry.PicksMade} of {leg.NumPicks} picks made";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
