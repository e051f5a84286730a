using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class CustomSwitch : Switch
    {
        static void OnToggledColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
        } 

        /// <summary>
        /// Write-only alias that forwards to ToggleColor on the base switch.
        /// </summary>
        public Color ToggledColor { set { ToggleColor = value; } }

        public CustomSwitch()
        {
        }
    }
}
