/*
 * Extends CustomEntry with write-only alias setters that forward to its bindable properties.
 * Markup using these names therefore drives the same stored values. Of the aliases, only IsValid
 * can also be bound, through IsValidProperty.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class EntryEx : CustomEntry
    {
        public static readonly BindableProperty PasswordCursorPositionProperty =
            BindableProperty.Create(nameof(PasswordCursorPosition), typeof(int), typeof(EntryEx), 0,
                propertyChanged: OnPasswordCursorValueChanged);

        /// <summary>
        /// Bindable form of IsValid; a bound value goes through the IsValid setter to ValidationStatus.
        /// </summary>
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(EntryEx), true,
                propertyChanged: (bindable, oldValue, newValue) => ((EntryEx)bindable).IsValid = (bool)newValue);

        /// <summary>
        /// Write-only, and it stores through SetValue, so a changed value triggers the change
        /// callback registered on the property.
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
        /// Sets the passing accent colour; Entry itself has no border colour property.
        /// </summary>
        public Color BorderColor { set { this.ValidationPassColor = value; } }

        public bool IsValid { set { this.ValidationStatus = value; } }

        public Color InvalidAccentColor { set { this.ValidationFailColor = value; } }

        /// <summary>
        /// Capital P in Pad keeps this name distinct from the inherited KeypadIsNumeric that it
        /// sets.
        /// </summary>
        public bool KeyPadIsNumeric { set { this.KeypadIsNumeric = value; } }

        public EntryEx()
        {
        }
    }
}
