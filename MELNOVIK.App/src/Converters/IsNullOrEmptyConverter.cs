using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// True when the bound value, as text, is null or empty.
    /// </summary>
    public class IsNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => string.IsNullOrEmpty(value?.ToString());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
