using MELNOVIK.ViewModels.Live;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Colours a live bet's points: ChangedColor while LineChangeFlags has the Points flag, NormalColor otherwise.
    /// </summary>
    public class LineChangeFlagsToPointsColorConverter : BindableObject, IValueConverter
    {
        public Color NormalColor { get; set; }
        public Color ChangedColor { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is LineChangeFlags flags && flags.HasFlag(LineChangeFlags.Points) ? ChangedColor : NormalColor;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
