using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Formats an amount with two decimals and group separators in the binding's culture, without
    /// a currency symbol (the views put the symbol in the caption). Null gives an empty string.
    /// </summary>
    public class FormatCurrencyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value == null ? string.Empty : System.Convert.ToDecimal(value, culture).ToString("N2", culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
