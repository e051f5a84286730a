using MELNOVIK.ViewModels.Live;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// ChangedValue when any LineChangeFlags flag is set, its opposite when the line is unchanged.
    /// </summary>
    public class LineChangeFlagsToBoolConverter : BindableObject, IValueConverter
    {
        public bool ChangedValue { get; set; } = true;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var changed = value is LineChangeFlags flags && flags != LineChangeFlags.None;
            return changed ? ChangedValue : !ChangedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
