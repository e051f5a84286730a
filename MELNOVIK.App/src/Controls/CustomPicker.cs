/*
 * Picker built on PickerEx that adds a bindable border flag, true by default, and a setter under
 * another name for the inherited icon.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class CustomPicker: PickerEx
    {
        /// <summary>
        /// Write-only alias that forwards to IconImage, so markup can set it but cannot bind or
        /// read it.
        /// </summary>
        public string Image { set { IconImage = value; } }

        public static readonly BindableProperty IsVisibleBorderProperty =
            BindableProperty.Create(nameof(IsVisibleBorder), typeof(bool), typeof(CustomPicker), true);

        /// <summary>
        /// Whether the platform renderer draws the field border.
        /// </summary>
        public bool IsVisibleBorder
        {
            get => (bool)GetValue(IsVisibleBorderProperty);
            set => SetValue(IsVisibleBorderProperty, value);
        }

        public CustomPicker(): base()
        {
        }
    }
}
