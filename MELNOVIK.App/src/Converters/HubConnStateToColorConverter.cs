/*
 * Picks one of five settable colours for a live hub connection state, so an indicator can change
 * colour as the connection changes.
 */
using MELNOVIK.ViewModels.Live;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MELNOVIK.Converters
{
    /// <summary>
    /// The colour of each live hub connection state.
    /// </summary>
    public class HubConnStateToColorConverter : BindableObject, IValueConverter
    {
        public Color Disconnected { get; set; }
        public Color Connecting { get; set; }
        public Color Connected { get; set; }
        public Color Slow { get; set; }
        public Color Reconnecting { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws on null, so the binding must always supply a state.
            switch ((HubConnState)value)
            {
                case HubConnState.Connecting: return Connecting;
                case HubConnState.Connected: return Connected;
                case HubConnState.Slow: return Slow;
                case HubConnState.Reconnecting: return Reconnecting;
                // Disconnected and any state without its own case share the Disconnected colour.
                default: return Disconnected;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
