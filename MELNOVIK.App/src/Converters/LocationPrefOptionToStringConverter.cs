/*
 * Maps a LocationPrefOption to one of seven settable strings for display, falling back to the
 * option's enum name when no text was set.
 */
using System;
using System.Globalization;
using MELNOVIK.Geolocation;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Text for each location preference. An option whose text is not set shows its enum name.
    /// </summary>
    public class LocationPrefOptionToStringConverter : BindableObject, IValueConverter
    {
        public string NotSpecified { get; set; }
        public string NoTracking { get; set; }
        public string OnDemand { get; set; }
        public string Track { get; set; }
        public string Unavailable { get; set; }
        public string Ask { get; set; }
        public string Always { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or one that is not an option gives null rather than a name.
            if (!(value is LocationPrefOption option))
                return null;

            string text;
            switch (option)
            {
                case LocationPrefOption.NotSpecified: text = NotSpecified; break;
                case LocationPrefOption.NoTracking: text = NoTracking; break;
                case LocationPrefOption.OnDemand: text = OnDemand; break;
                case LocationPrefOption.Track: text = Track; break;
                case LocationPrefOption.Unavailable: text = Unavailable; break;
                case LocationPrefOption.Ask: text = Ask; break;
                case LocationPrefOption.Always: text = Always; break;
                // A value outside the named members, such as a cast integer, also falls back
                // below, where ToString gives its number.
                default: text = null; break;
            }
            // For example, with Track unset, LocationPrefOption.Track shows as "Track"; an empty
            // string set for it stays empty, since only null falls back.
            return text ?? option.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
