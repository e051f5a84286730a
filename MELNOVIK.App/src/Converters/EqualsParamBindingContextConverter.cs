using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// True when the bound value is the binding context of the element given as parameter (e.g.
    /// the selected item of a list and the item of one cell). Null never matches.
    /// </summary>
    public class EqualsParamBindingContextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null && Equals(value, (parameter as BindableObject)?.BindingContext);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
