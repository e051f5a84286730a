/*
 * A button subclass that adds a bindable horizontal text alignment.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ButtonEx : Button
    {
        /// <summary>
        /// Registered with Center as the default, so GetValue returns Center for a button that
        /// never sets it.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(ButtonEx), TextAlignment.Center);

        public TextAlignment HorizontalTextAlignment
        {
            // Write-only; the value is kept in HorizontalTextAlignmentProperty.
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }
    }
}
