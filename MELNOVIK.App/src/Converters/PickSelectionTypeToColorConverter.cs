/*
 * Chooses a colour for a pick's selection state: Selected gives TrueColor, Unselected gives
 * FalseColor, and any other value gives DisableColor. All three colours stay Color.Default until
 * set. The conversion is one-way, since ConvertBack throws NotSupportedException.
 */
using EVROLIN.Model;
using MELNOVIK.ViewModels.Contests;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    public class PickSelectionTypeToColorConverter : BindableObject, IValueConverter
    {
        public Color TrueColor { set; private get; } = Color.Default;
        public Color DisableColor { set; private get; } = Color.Default;
        public Color FalseColor { set; private get; } = Color.Default;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-PickSelectionType value throws on this cast.
            var selectionType = (PickSelectionType)value;

            switch (selectionType)
            {
                case PickSelectionType.Selected:
                    return TrueColor;

                case PickSelectionType.Unselected:
                    return FalseColor;

                default:
                    // Any selection type other than Selected or Unselected (that is, Disabled) shows DisableColor.
                    return DisableColor;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
