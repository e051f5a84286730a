using EVROLIN.Model;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    public class ContestMandatoryPickStatusColorConverter : BindableObject, IValueConverter
    {
        /// <summary>
        /// Read once from the theme hex strings and shared by all instances.
        /// </summary>
        private static readonly Color mandatoryUnSelectedColor = Color.FromHex(Resources.Theme.MandatoryColor);
        private static readonly Color mandatorySelectedColor = Color.FromHex(Resources.Theme.SelectedColor);
        private static readonly Color optionalColor = Color.FromHex(Resources.Theme.OptionalColor);

        /// <summary>
        /// Colours that are never set stay Color.Default.
        /// </summary>
        public Color MandatoryColor { set; private get; } = Color.Default;
        public Color MandatorySelectedColor { set; private get; } = Color.Default;

        public Color OptionalColor { set; private get; } = Color.Default;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var mandatoryStatus = (ContestMandatoryPickStatus)value;

            switch (mandatoryStatus)
            {
                case ContestMandatoryPickStatus.ManadatoryUnselected:
                    return MandatoryColor;

                case ContestMandatoryPickStatus.MandatorySelected:
                    return MandatorySelectedColor;

                default:
                    // Every status other than the two mandatory ones maps to OptionalColor.
                    return OptionalColor;

            }
        }

        /// <summary>
        /// Compares against the static theme colours, not the instance properties above. An
        /// unmatched colour yields NotMandatory.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (mandatoryUnSelectedColor == (Color) value)
                return ContestMandatoryPickStatus.ManadatoryUnselected;
            if (mandatorySelectedColor == (Color)value)
                return ContestMandatoryPickStatus.MandatorySelected;
            if (optionalColor == (Color)value)
                return ContestMandatoryPickStatus.NotMandatory;
            return ContestMandatoryPickStatus.NotMandatory;
        }
    }
}
