using System;
using System.Globalization;
using MELNOVIK.Model.Racing;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The name of a race bet type as players know it, e.g. "Win/Place/Show", "Exacta Box", "Pick 4".
    /// A value that is not a RaceBetType gives null.
    /// </summary>
    public class RaceBetTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is RaceBetType betType))
                return null;

            switch (betType)
            {
                case RaceBetType.WPS: return "Win/Place/Show";
                case RaceBetType.WP: return "Win/Place";
                case RaceBetType.WS: return "Win/Show";
                case RaceBetType.PS: return "Place/Show";
                case RaceBetType.HouseQ: return "House Quinella";
                case RaceBetType.HouseQBox: return "House Quinella Box";
                case RaceBetType.High5: return "High 5";
                case RaceBetType.High5Box: return "High 5 Box";
                case RaceBetType.Double: return "Daily Double";
                case RaceBetType.TwinQ: return "Twin Quinella";
                case RaceBetType.TwinTri: return "Twin Trifecta";
            }

            // Win, Place, Show, Quinella, Exacta, Trifecta, Superfecta, their boxes, and Pick3 to Pick10.
            var name = betType.ToString();
            if (name.EndsWith("Box", StringComparison.Ordinal))
                return name.Substring(0, name.Length - 3) + " Box";
            if (name.StartsWith("Pick", StringComparison.Ordinal))
                return "Pick " + name.Substring(4);
            return name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
