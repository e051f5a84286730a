using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class EntryEx : CustomEntry
    {
        /// <summary>
        /// Write-only; the position is kept in PasswordCursorPositionProperty.
        /// </summary>
        public int PasswordCursorPosition
        {
            set
            {
                SetValue(PasswordCursorPositionProperty, value);
            }
        }

        static void OnPasswordCursorValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Aliases for base validation members: BorderColor is the pass colour, InvalidAccentColor
        /// the fail colour.
        /// </summary>
        public Color BorderColor { set { this.ValidationPassColor = value; } }

        public bool IsValid { set { this.ValidationStatus = value; } }

        public Color InvalidAccentColor { set { this.ValidationFailColor = value; } }

        public bool KeyPadIsNumeric { set { this.KeypadIsNumeric = value; } }

        public EntryEx()
        {
        }
    }
}
