using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Picks TrueValue or FalseValue from a bool. The values are objects, so besides strings (icon
    /// paths) they can be colours or null; a non-bool value gives FalseValue.
    /// </summary>
    public class BoolToStringConverter : BindableObject, IValueConverter
    {
        public object TrueValue { get; set; }
        public object FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool b && b ? TrueValue : FalseValue;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            Equals(value, TrueValue);
    }
}
