using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Caption of a preset bet amount button: the amount, or NullCaption while the preset is not set.
    /// </summary>
    public class PresetAmountCaptionConverter : BindableObject, IValueConverter
    {
        public string NullCaption { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is decimal amount)
                return amount.ToString("0.##", culture);
            return NullCaption;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
