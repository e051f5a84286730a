using System;
using System.Globalization;
using MELNOVIK.Model.Racing;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// A race leg's runners (one bit each in LegRunners) as the list the model writes, e.g. "1,3-5".
    /// </summary>
    public class RaceLegRunnersToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is int runners ? RaceBetLeg.LegRunnersToString(runners) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
