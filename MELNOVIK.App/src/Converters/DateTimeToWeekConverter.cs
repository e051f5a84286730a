using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The week that starts on the bound date, as its first and last day, e.g. "Mar 3 - Mar 9, 2025".
    /// A value that is not a DateTime gives null.
    /// </summary>
    public class DateTimeToWeekConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime start))
                return null;

            return start.ToString("MMM d", culture) + " - " + start.AddDays(6).ToString("MMM d, yyyy", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
