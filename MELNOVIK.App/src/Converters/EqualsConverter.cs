using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// True when the bound value equals the converter parameter, or CompareTo when no parameter is
    /// given (so one keyed instance can stand for one fixed value, e.g. an enum member).
    /// </summary>
    public class EqualsConverter : IValueConverter
    {
        public object CompareTo { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Equals(value, parameter ?? CompareTo);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
