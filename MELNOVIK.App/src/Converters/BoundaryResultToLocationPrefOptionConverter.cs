using System;
using System.Globalization;
using MELNOVIK.Geolocation;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The location preference an option stands for at each boundary result; used as the command
    /// parameter of the option. Unknown (or an unset result) gives NotSpecified.
    /// </summary>
    public class BoundaryResultToLocationPrefOptionConverter : BindableObject, IValueConverter
    {
        public LocationPrefOption Outside { get; set; }
        public LocationPrefOption Near { get; set; }
        public LocationPrefOption InsideNear { get; set; }
        public LocationPrefOption Inside { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is BoundaryResult boundaryResult))
                return LocationPrefOption.NotSpecified;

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
                default:
                    return LocationPrefOption.NotSpecified;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
