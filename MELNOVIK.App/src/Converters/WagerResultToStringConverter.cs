/*
 * Gives the player-facing text of a WagerResult in a one-way binding; thirteen named results have
 * fixed wording and any other value falls back to its enum name.
 */
using System;
using System.Globalization;
using MELNOVIK.Model.Sports;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The status of a wager or selection as shown to the player; a value that is not a
    /// WagerResult gives null.
    /// </summary>
    public class WagerResultToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is WagerResult result))
                return null;

            switch (result)
            {
                case WagerResult.Pending: return "Pending";
                case WagerResult.Win: return "Win";
                case WagerResult.WinHalf: return "Half win";
                case WagerResult.Lose: return "Lose";
                case WagerResult.LoseHalf: return "Half loss";
                case WagerResult.Push: return "Push";
                case WagerResult.NoBet: return "No bet";
                // The three no-bet variants keep "No bet" first and put the reason in brackets,
                // e.g. NoBetPitchChg becomes "No bet (pitcher change)".
                case WagerResult.NoBetCanceled: return "No bet (canceled)";
                case WagerResult.NoBetPitchChg: return "No bet (pitcher change)";
                case WagerResult.NoBetShort: return "No bet (shortened)";
                case WagerResult.Void: return "Void";
                case WagerResult.Invalid: return "Invalid";
                // Uncalc is worded apart from Pending, so an ungraded result and a pending one
                // read differently.
                case WagerResult.Uncalc: return "Not yet graded";
                // An unnamed result, e.g. an undefined number, prints its ToString text.
                default: return result.ToString();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
