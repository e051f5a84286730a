/*
 * A content view that holds a busy flag and a message text as bindable properties, so markup
 * bindings and styles can set them; nothing in this class reads or displays them.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class BusyIndicator: ContentView
    {
        /// <summary>
        /// Setters only; the values are read through these bindable properties. IsBusy starts
        /// false.
        /// </summary>
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(BusyIndicator), false);
        public static readonly BindableProperty BusyMessageProperty = BindableProperty.Create(nameof(BusyMessage), typeof(string), typeof(BusyIndicator));

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        /// <summary>
        /// BusyMessage is registered without a default, so it reads null until a value is assigned.
        /// </summary>
        public string BusyMessage
        {
            get => (string)GetValue(BusyMessageProperty);
            set => SetValue(BusyMessageProperty, value);
        }
    }
}
