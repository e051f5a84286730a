using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ButtonEx : Button
    {
        public TextAlignment HorizontalTextAlignment
        {
            // Write-only; the value is kept in HorizontalTextAlignmentProperty.
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }
    }
}
