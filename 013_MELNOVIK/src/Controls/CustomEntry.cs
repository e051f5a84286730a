using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class CustomEntry : Entry
    {
        /// <summary>
        /// Write-only alias that forwards to FocusChangeEnable on the base entry.
        /// </summary>
        public bool EnableFocusChange { set { FocusChangeEnable = value; } }

        public CustomEntry()
        {
        }
    }
}
