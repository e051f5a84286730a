/*
 * Configures a login entry through setter-only properties. A field type taken from the Strings
 * resources selects the keyboard, masking and KeyPadNormal, and bindable setters store border,
 * validity and colour values. OnNext moves focus to the view given as NextView. When
 * PasswordCursorPosition is set, a cursor just after a '>' character is moved back before it.
 */
using MELNOVIK.Resx;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    ///     Special entry for login, handles next, cursor and the like.
    /// </summary>
    public partial class LoginEntry : CustomEntry
    {
        /// <summary>
        ///     Configure OnReturn behavior;
        /// </summary>
        public ReturnButtonType ReturnButton
        {
            set
            {
                // Next and Go both hide the clear button; any other value leaves
                // ClearButtonVisibility unchanged.
                switch (value)
                {
                    case ReturnButtonType.Next:
                        ClearButtonVisibility = ClearButtonVisibility.Never;
                        break;
                    case ReturnButtonType.Go:
                        ClearButtonVisibility = ClearButtonVisibility.Never;
                        break;
                }
            }
        }

        public string LoginType
        {
            set
            {
                // Cases compare against resource strings, so the caller must pass the same text
                // those resources hold. Each listed type clears NextView. Null matches no case,
                // since a type pattern never matches null, and unknown text changes nothing.
                switch (value)
                {
                    case string type when type == Strings.LOGIN_ENTRY_ECAREFULID:
                        NextView = null;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_NAME:
                        NextView = null;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_LAST:
                        NextView = null;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_PASSWORD:
                        NextView = null;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_MONTH:
                        NextView = null;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_DATE:
                        NextView = null;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_DOB:
                        NextView = null;
                        break;
                }
            }
        }

        public string EntryType
        {
            set
            {
                // ECAREFULID and DOB switch to the numeric keyboard, and the first also sets
                // KeyPadNormal. PASSWORD masks the text and sets KeyPadNormal false. MONTH,
                // unknown and null values change nothing.
                switch (value)
                {
                    case string type when type == Strings.LOGIN_ENTRY_ECAREFULID:
                        Keyboard = Keyboard.Numeric;
                        KeyPadNormal = true;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_NAME:
                        KeyPadNormal = true;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_LAST:
                        KeyPadNormal = true;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_PASSWORD:
                        IsPassword = true;
                        KeyPadNormal = false;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_MONTH:
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_DATE:
                        KeyPadNormal = true;
                        break;
                    case string type when type == Strings.LOGIN_ENTRY_DOB:
                        Keyboard = Keyboard.Numeric;
                        break;
                }
            }
        }

        public bool PasswordSecureBool
        {
            // False unmasks the text as well, unlike the keyboard setters below, which ignore
            // false.
            set =>IsPassword = value;
        }

        public bool IsKeypadTypeNumeric
        {
            set
            {
                // False leaves the current keyboard in place rather than restoring the default.
                if (value) Keyboard = Keyboard.Numeric;
            }
        }

        public bool PasswordRules
        {
            set
            {
                BorderColor = Color.Gray;
                BorderWidth = 1;
            }
        }

        /// <summary>
        ///     Entry to jump to when pressing next, will delay focus transfer until next event cycle, so later catches are
        ///     possible.
        /// </summary>
        public View NextView
        {
            // Stores the target in next, which OnNext reads; LoginType sets it back to null for
            // each listed type.
            set => next = value;
        }

        public void OnNext()
        {
            if (next != null)
            {
                // Queued with BeginInvokeOnMainThread, so the call returns before focus moves;
                // with no next view nothing happens.
                Device.BeginInvokeOnMainThread(() => next.Focus());
            }
        }

        static void OnPasswordCursorValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = (LoginEntry) bindable;
            var pos = (int) newValue;
            if (string.IsNullOrEmpty(entry.Text))
            {
                return;
            }
            // With text ending in '>' the cursor is not touched. Otherwise, for the text ab>c,
            // position 3 follows the '>' at index 2 and becomes 2, while position 4 stays 4.
            if (string.Compare(entry.Text, entry.Text.Length - 1, ">", 0, 1) == 0)
            {
            }
            else
            {
                if (pos > 0 && string.Compare(entry.Text, pos - 1, ">", 0, 1) == 0)
                {
                    entry.CursorPosition = pos - 1;
                }
                else
                {
                    entry.CursorPosition = pos;
                }
            }
        }

        public bool KeyPadIsNumeric
        {
            set
            {
                if (value) Keyboard = Keyboard.Numeric;
            }
        }

        static void OnTextColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = (LoginEntry) bindable;
            entry.TextColor = (Color) newValue;
            // One colour drives both the text and TintColor.
            entry.TintColor = (Color) newValue;
        }

        static void OnKeyPadChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = (LoginEntry) bindable;
            // Only false acts, resetting the keyboard to Default; true keeps whatever keyboard was
            // set.
            if (!(bool) newValue) entry.Keyboard = Keyboard.Default;
        }

        public Color BorderColor
        {
            // These bindable properties have setters only, so their values can be read only
            // through GetValue with the matching property.
            set => SetValue(BorderColorProperty, value);
        }

        public bool KeyPadNormal
        {
            set => SetValue(KeyPadNormalProperty, value);
        }

        public bool TextColorNormal
        {
            set => SetValue(TextColorNormalProperty, value);
        }

        public bool IsValid
        {
            set => SetValue(IsValidProperty, value);
        }

        public Color InvalidAccentColor
        {
            set => SetValue(InvalidAccentColorProperty, value);
        }

        public int PasswordCursorPosition
        {
            set
            {
                SetValue(PasswordCursorPositionProperty, value);
                // After storing the value the handler runs directly with a null old value, so the
                // cursor adjustment happens on each assignment.
                OnPasswordCursorValueChanged(this, null, value);
            }
        }
    }
}
