using EVROLIN.Model;
using MELNOVIK.ViewModels.Contests;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    public class ContestMandatoryPickStatusColorConverter : BindableObject, IValueConverter
    {
        /// <summary>
        /// Read from the application theme (the keys SportsPlaySlipPage sets the instance colours
        /// from) and shared by all instances; Color.Default when the key is missing.
        /// </summary>
        private static Color mandatoryUnSelectedColor => ThemeColor("ColorRequiredSelection");
        private static Color mandatorySelectedColor => ThemeColor("ColorRequiredSelectionSelected");
        private static Color optionalColor => ThemeColor("ColorBackground");

        private static Color ThemeColor(string key) =>
            Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is Color color ? color : Color.Default;

        /// <summary>
        /// Colours that are never set stay Color.Default.
        /// </summary>
        public Color MandatoryColor { set; private get; } = Color.Default;
        public Color MandatorySelectedColor { set; private get; } = Color.Default;

        public Color OptionalColor { set; private get; } = Color.Default;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var mandatoryStatus = (MandatoryPickStatus)value;

            switch (mandatoryStatus)
            {
                case MandatoryPickStatus.Mandatory:
                    return MandatoryColor;

                case MandatoryPickStatus.MandatorySelected:
                    return MandatorySelectedColor;

                default:
                    // Every status other than the two mandatory ones maps to OptionalColor.
                    return OptionalColor;

            }
        }

        /// <summary>
        /// Compares against the static theme colours, not the instance properties above. An
        /// unmatched colour yields Optional.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (mandatoryUnSelectedColor == (Color) value)
                return MandatoryPickStatus.Mandatory;
            if (mandatorySelectedColor == (Color)value)
                return MandatoryPickStatus.MandatorySelected;
            if (optionalColor == (Color)value)
                return MandatoryPickStatus.Optional;
            return MandatoryPickStatus.Optional;
        }
    }
}
