using System;
using System.Globalization;
using MELNOVIK.Models;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The points a leg buys, to follow its line, e.g. " (Buy+0.5)"; no points bought gives an empty text.
    /// </summary>
    public class PointBuyOptionToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is PointBuyOptionItem option && option.Value.Points > 0 ? string.Format(culture, " (Buy{0:+0.#;-0.#;0})", option.Value.Points) : string.Empty;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
