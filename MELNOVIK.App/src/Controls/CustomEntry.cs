/*
 * Extends Entry with bindable properties, each backed by a static BindableProperty and exposed
 * through a CLR wrapper that only calls GetValue and SetValue. Values set from XAML, styles or
 * bindings therefore all land in the same property store. Nothing in this class acts on the values
 * itself; they are only stored. EntryEx builds on this class with alias setters.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class CustomEntry : Entry
    {
        /// <summary>
        /// Values read by the platform renderer: whether focus may move on from this entry, the
        /// accent colours of a passing and a failing value, the validation state and the numeric
        /// keypad.
        /// </summary>
        public static readonly BindableProperty FocusChangeEnableProperty =
            BindableProperty.Create(nameof(FocusChangeEnable), typeof(bool), typeof(CustomEntry), false);

        /// <summary>
        /// Color.Default as the default leaves both accent colours unset until markup or a binding
        /// supplies one.
        /// </summary>
        public static readonly BindableProperty ValidationPassColorProperty =
            BindableProperty.Create(nameof(ValidationPassColor), typeof(Color), typeof(CustomEntry), Color.Default);

        public static readonly BindableProperty ValidationFailColorProperty =
            BindableProperty.Create(nameof(ValidationFailColor), typeof(Color), typeof(CustomEntry), Color.Default);

        /// <summary>
        /// Defaults to true, so a new entry counts as passing until something sets it to false.
        /// </summary>
        public static readonly BindableProperty ValidationStatusProperty =
            BindableProperty.Create(nameof(ValidationStatus), typeof(bool), typeof(CustomEntry), true);

        public static readonly BindableProperty KeypadIsNumericProperty =
            BindableProperty.Create(nameof(KeypadIsNumeric), typeof(bool), typeof(CustomEntry), false);

        public bool FocusChangeEnable
        {
            get => (bool)GetValue(FocusChangeEnableProperty);
            set => SetValue(FocusChangeEnableProperty, value);
        }

        public Color ValidationPassColor
        {
            get => (Color)GetValue(ValidationPassColorProperty);
            set => SetValue(ValidationPassColorProperty, value);
        }

        public Color ValidationFailColor
        {
            get => (Color)GetValue(ValidationFailColorProperty);
            set => SetValue(ValidationFailColorProperty, value);
        }

        public bool ValidationStatus
        {
            get => (bool)GetValue(ValidationStatusProperty);
            set => SetValue(ValidationStatusProperty, value);
        }

        public bool KeypadIsNumeric
        {
            get => (bool)GetValue(KeypadIsNumericProperty);
            set => SetValue(KeypadIsNumericProperty, value);
        }

        /// <summary>
        /// Write-only alias of FocusChangeEnable with no bindable property of its own, so markup
        /// can set it but cannot bind it or read it back.
        /// </summary>
        public bool EnableFocusChange { set { FocusChangeEnable = value; } }

        public CustomEntry()
        {
        }
    }
}
