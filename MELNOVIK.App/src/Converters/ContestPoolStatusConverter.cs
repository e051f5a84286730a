/*
 * Maps a ContestPoolStatus to one of five settable strings for display; the strings are set where
 * the converter is declared, and an unset one gives null.
 */
using System;
using System.Globalization;
using MELNOVIK.Model.Contests;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Text for each contest pool status; a status without text gives null.
    /// </summary>
    public class ContestPoolStatusConverter : BindableObject, IValueConverter
    {
        public string PendingValue { get; set; }
        public string TieBreakerRequiredValue { get; set; }
        public string GradedValue { get; set; }
        public string PublishedValue { get; set; }
        public string OfficialValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or one that is not a status gives null instead of throwing.
            if (!(value is ContestPoolStatus status))
                return null;

            switch (status)
            {
                case ContestPoolStatus.Pending:
                    return PendingValue;
                case ContestPoolStatus.TieBreakerRequired:
                    return TieBreakerRequiredValue;
                case ContestPoolStatus.Graded:
                    return GradedValue;
                case ContestPoolStatus.Published:
                    return PublishedValue;
                case ContestPoolStatus.Official:
                    return OfficialValue;
                // A status outside the five named cases also gives null, so adding a status needs
                // a new case and a new property here.
                default:
                    return null;
            }
        }

        /// <summary>
        /// The conversion is one-way, so a two-way binding that writes back would throw.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
