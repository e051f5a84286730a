using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    /// Picker whose bindable TitleColor defaults to light grey. This class only stores the value.
    /// </summary>
    public class PickerEx : Picker
    {
        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(PickerEx), Color.LightGray);
        public Color TitleColor
        {
            get
            {
                return (Color)GetValue(TitleColorProperty);
            }
            set
            {
                SetValue(TitleColorProperty, value);
            }
        }
    }
}
