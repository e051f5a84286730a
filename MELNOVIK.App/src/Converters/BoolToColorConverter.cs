/*
 * Maps a bool to one of two configurable colours. ConvertBack returns true only for a colour equal
 * to TrueColor.
 */
using EVROLIN.Model;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    public class BoolToColorConverter : BindableObject, IValueConverter
    {
        public Color TrueColor { set; private get; }
        public Color FalseColor { set; private get; }

        /// <summary>
        /// A null or non-bool value throws on the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (bool)value ? TrueColor : FalseColor;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (Color)value == TrueColor;
    }
}
