using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class CustomPicker: PickerEx
    {
        /// <summary>
        /// Write-only alias that forwards to IconImage on PickerEx.
        /// </summary>
        public string Image { set { IconImage = value; } }

        public CustomPicker(): base()
        {
        }
    }
}
