/*
 * A Switch whose ToggledColor, whether bound or set directly, ends up as the base OnColor.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class CustomSwitch : Switch
    {
        public static readonly BindableProperty ToggledColorProperty =
            BindableProperty.Create(nameof(ToggledColor), typeof(Color), typeof(CustomSwitch), Color.Default,
                propertyChanged: OnToggledColorChanged);

        /// <summary>
        /// Runs only when ToggledColorProperty's stored value changes; the write-only alias below
        /// skips that store.
        /// </summary>
        static void OnToggledColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomSwitch)bindable).OnColor = (Color)newValue;
        } 

        /// <summary>
        /// Write-only alias that forwards to OnColor on the base switch.
        /// </summary>
        public Color ToggledColor { set { OnColor = value; } }

        public CustomSwitch()
        {
        }
    }
}
