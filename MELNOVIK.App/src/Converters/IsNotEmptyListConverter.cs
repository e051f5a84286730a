using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// True when the bound sequence has at least one item; null counts as empty.
    /// </summary>
    public class IsNotEmptyListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is IEnumerable items && items.GetEnumerator().MoveNext();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
