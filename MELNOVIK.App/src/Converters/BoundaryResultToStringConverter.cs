/*
 * Maps a bound BoundaryResult to one of four settable strings, so a view can show its own text for
 * each geolocation boundary outcome.
 */
using System;
using System.Globalization;
using MELNOVIK.Geolocation;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Text for each boundary result; a result whose text is not set (or Unknown) gives null.
    /// </summary>
    public class BoundaryResultToStringConverter : BindableObject, IValueConverter
    {
        public string Outside { get; set; }
        public string Near { get; set; }
        public string InsideNear { get; set; }
        public string Inside { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or one that is not a BoundaryResult gives null instead of throwing,
            // which leaves the target empty.
            if (!(value is BoundaryResult boundaryResult))
                return null;

            switch (boundaryResult)
            {
                case BoundaryResult.Outside:
                    return Outside;
                case BoundaryResult.Near:
                    return Near;
                case BoundaryResult.InsideNear:
                    return InsideNear;
                case BoundaryResult.Inside:
                    return Inside;
                // Unknown and any value outside the four named cases end up here and give null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// The conversion is one-way, so text cannot be turned back into a result.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
