using System;
using System.Globalization;
using MELNOVIK.Models;
using MELNOVIK.Model.Sports;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The pitchers of a baseball wager detail with which of them are listed, as the bet slip writes
    /// them (e.g. "A (listed) vs. B (action)"); null when there are no pitchers or no action.
    /// </summary>
    public class WagerDetailToListedPitcherStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is WagerDetailBase detail ? BetDetail.CalculatePitcherDisplayText(detail.ListedPitch, detail.VPitch, detail.HPitch) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
