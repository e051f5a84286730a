using System;
using System.Globalization;
using MELNOVIK.Extensions;
using MELNOVIK.Model;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The player's text for a bet or selection error, with the same mapping the view models use
    /// for service faults; anything that is not an ApiFault2 gives null.
    /// </summary>
    public class BetErrorToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (value as ApiFault2)?.ErrorMessage();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
