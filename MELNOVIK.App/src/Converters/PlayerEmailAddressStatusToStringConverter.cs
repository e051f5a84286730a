/*
 * Turns a PlayerEmailAddressStatus into the label a one-way binding shows, folding the six named
 * statuses into three words and passing any other value through as its enum name.
 */
using System;
using System.Globalization;
using MELNOVIK.Model.Account;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// Status text shown beside an email address. A pseudo-verified address counts as verified;
    /// the three deleted states read "Deleted".
    /// </summary>
    public class PlayerEmailAddressStatusToStringConverter : BindableObject, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-status value gives null, so the label stays blank.
            if (!(value is PlayerEmailAddressStatus status))
                return null;

            switch (status)
            {
                case PlayerEmailAddressStatus.Unverified:
                    return "Unverified";
                case PlayerEmailAddressStatus.Verified:
                case PlayerEmailAddressStatus.PseudoVerified:
                    return "Verified";
                case PlayerEmailAddressStatus.DeletedVbo:
                case PlayerEmailAddressStatus.DeletedWasVerified:
                case PlayerEmailAddressStatus.DeletedWasUnverified:
                    return "Deleted";
                default:
                    // An unnamed status prints its enum name, or its number when the value is
                    // undefined.
                    return status.ToString();
            }
        }

        /// <summary>
        /// Only one-way bindings work; writing a value back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
