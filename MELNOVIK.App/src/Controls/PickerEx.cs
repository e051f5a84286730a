using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    /// Picker whose bindable TitleColor defaults to light grey. This class only stores the value.
    /// </summary>
    public class PickerEx : Picker
    {
        public static readonly BindableProperty IconImageProperty = BindableProperty.Create(nameof(IconImage), typeof(string), typeof(PickerEx), null);
        /// <summary>
        /// Name of the image the platform renderer shows at the end of the field (a drop-down arrow).
        /// </summary>
        public string IconImage
        {
            get => (string)GetValue(IconImageProperty);
            set => SetValue(IconImageProperty, value);
        }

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
