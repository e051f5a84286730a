using System;
using System.Globalization;
using MELNOVIK.Model.Sports;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The name of a wager type as shown to the player, e.g. "Round Robin"; a value that is not a
    /// WagerType gives null.
    /// </summary>
    public class WagerTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is WagerType wagerType))
                return null;

            switch (wagerType)
            {
                case WagerType.RoundRobin: return "Round Robin";
                case WagerType.KeyParlay: return "Key Parlay";
                case WagerType.IfBet: return "If Bet";
                default: return wagerType.ToString();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
