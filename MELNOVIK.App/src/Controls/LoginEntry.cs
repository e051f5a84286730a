/*
 * A Xamarin.Forms entry for login forms that adds bindable properties on top of CustomEntry. Most
 * properties only store a value through GetValue/SetValue and are not acted on inside this class.
 * Four of them run change callbacks that rewrite inherited Entry state: two switch Keyboard, one
 * sets TextColor and one moves CursorPosition. The callbacks fire only when a property's value
 * changes, so a property left at its default value never applies that value to the Entry.
 */
#nullable disable
using Xamarin.Forms;

namespace MELNOVIK.Controls;

public class LoginEntry : CustomEntry
{
    #region CONSTANTS //---------------------------------------------------------------------------------END-CONSTANTS
    /// <summary>
    /// BorderColor defaults to Color.Default and ReturnButton to ReturnButtonType.None; nothing in
    /// this class reads either value.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor),
                                                                                         typeof(Color), typeof(EntryEx), Color.Default,
                                                                                         BindingMode.TwoWay);
    public static readonly BindableProperty ReturnButtonProperty = BindableProperty.Create(nameof(ReturnButton),
                                                                                         typeof(ReturnButtonType), typeof(EntryEx), ReturnButtonType.None,
                                                                                         BindingMode.TwoWay);

    /// <summary>
    /// LoginType defaults to "Email" and EntryType to "User"; both are plain strings that this
    /// class never checks.
    /// </summary>
    public static readonly BindableProperty LoginTypeProperty = BindableProperty.Create(nameof(LoginType),
                                                                                       typeof(string), typeof(LoginEntry),
                                                                                       "Email",BindingMode.TwoWay);
    public static readonly BindableProperty EntryTypeProperty = BindableProperty.Create(nameof(EntryType),
                                                                                       typeof(string), typeof(LoginEntry),
                                                                                       "User", BindingMode.TwoWay);
    /// <summary>
    /// These three defaults are true, true and false, and no callback is attached to any of them,
    /// so changing them has no effect inside this class.
    /// </summary>
    public static readonly BindableProperty PasswordSecureBoolProperty = BindableProperty.Create(nameof(PasswordSecureBool),
                                                                                       typeof(bool), typeof(LoginEntry),
                                                                                       true, BindingMode.TwoWay);
    public static readonly BindableProperty IsKeypadTypeNumericProperty = BindableProperty.Create(nameof(IsKeypadTypeNumeric),
                                                                                       typeof(bool), typeof(LoginEntry),
                                                                                       true, BindingMode.TwoWay);
    public static readonly BindableProperty PasswordRulesProperty = BindableProperty.Create(nameof(PasswordRules),
                                                                                       typeof(bool), typeof(LoginEntry),
                                                                                       false, BindingMode.TwoWay);
    public static readonly BindableProperty NextViewProperty = BindableProperty.Create(nameof(NextView),
                                                                                        typeof(View), typeof(EntryEx),
                                                                                        null, BindingMode.TwoWay);
    public static readonly BindableProperty IsValidProperty = BindableProperty.Create(nameof(IsValid),
                                                                                       typeof(bool), typeof(EntryEx),
                                                                                       true, BindingMode.TwoWay);
    public static readonly BindableProperty InvalidAccentColorProperty = BindableProperty.Create(nameof(InvalidAccentColor),
                                                                                                 typeof(Color), typeof(EntryEx),
                                                                                                 Color.Default, BindingMode.TwoWay);
    /// <summary>
    /// The binding is OneWay, so the Entry's own caret moves are not written back here; a new value
    /// is pushed into CursorPosition by OnPasswordCursorValueChanged.
    /// </summary>
    public static readonly BindableProperty PasswordCursorPositionProperty = BindableProperty.Create(nameof(PasswordCursorPosition), 
                                                                                                     typeof(int), typeof(LoginEntry),
                                                                            0, BindingMode.OneWay, propertyChanged: OnPasswordCursorValueChanged);
    /// <summary>
    /// KeyPadNormal is true by default, so its callback does not run until the property is first
    /// set to false.
    /// </summary>
    public static readonly BindableProperty KeyPadNormalProperty = BindableProperty.Create(nameof(KeyPadNormal), typeof(bool), typeof(LoginEntry),
                                                                            true, BindingMode.TwoWay, propertyChanged: OnKeyPadChanged);
    /// <summary>
    /// TextColorNormal is false by default, so TextColor stays at whatever it was until this
    /// property is first set.
    /// </summary>
    public static readonly BindableProperty TextColorNormalProperty = BindableProperty.Create(nameof(TextColorNormal), typeof(bool), typeof(LoginEntry),
                                                                            false, BindingMode.TwoWay, propertyChanged: OnTextColorChanged);
    /// <summary>
    /// KeyPadIsNumeric writes the same Keyboard property as KeyPadNormal, with the opposite
    /// meaning; whichever of the two changed last decides the keyboard.
    /// </summary>
    public static readonly BindableProperty KeyPadIsNumericProperty = BindableProperty.Create(nameof(KeyPadIsNumeric), typeof(bool), typeof(LoginEntry),
                                                                            false, BindingMode.TwoWay, propertyChanged: (bindable, oldVal, newVal) =>
                                                                            {
                                                                                var entry = (LoginEntry)bindable;
                                                                                var eVal = (bool)newVal;
                                                                                // For example, setting KeyPadIsNumeric to true gives
                                                                                // Keyboard.Numeric, and setting it back to false
                                                                                // gives Keyboard.Default.
                                                                                entry.Keyboard = eVal ? Keyboard.Numeric : Keyboard.Default;
                                                                            });
    #endregion CONSTANTS //--------------------------------------------------------------------------------- CONSTANTS

    #region PROPERTIES
    public ReturnButtonType ReturnButton
    {
        get => (ReturnButtonType)GetValue(ReturnButtonProperty);
        set => SetValue(ReturnButtonProperty, value);
    }
    public string LoginType
    {
        get => (string)GetValue(LoginTypeProperty);
        set => SetValue(LoginTypeProperty, value);
    }
    public string EntryType
    {
        get => (string)GetValue(EntryTypeProperty);
        set => SetValue(EntryTypeProperty, value);
    }
    public bool PasswordSecureBool
    {
        get => (bool)GetValue(PasswordSecureBoolProperty);
        set => SetValue(PasswordSecureBoolProperty, value);
    }
    public bool IsKeypadTypeNumeric
    {
        get => (bool)GetValue(IsKeypadTypeNumericProperty);
        set => SetValue(IsKeypadTypeNumericProperty, value);
    }
    public bool PasswordRules
    {
        get => (bool)GetValue(PasswordRulesProperty);
        set => SetValue(PasswordRulesProperty, value);
    }

    public View NextView
    {
        get => (View)GetValue(NextViewProperty);
        set => SetValue(NextViewProperty, value);
    }

    /// <summary>
    /// Moves focus to the configured NextView; if NextView is null nothing happens and focus stays
    /// on this entry.
    /// </summary>
    public void OnNext() => NextView?.Focus();
    

    /// <summary>
    /// Copies the new cursor value straight into Entry.CursorPosition with no range check; for
    /// example, setting PasswordCursorPosition to 3 places the caret after the third character.
    /// </summary>
    static void OnPasswordCursorValueChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var entry = (LoginEntry)bindable;
        int eVal = (int)newValue;

        entry.CursorPosition = eVal;
    }
    public bool KeyPadIsNumeric
    {
        get => (bool)GetValue(KeyPadIsNumericProperty);
        set => SetValue(KeyPadIsNumericProperty, value);
    }
    /// <summary>
    /// A true value gives Color.Yellow and false gives Color.White.
    /// </summary>
    static void OnTextColorChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var entry = (LoginEntry)bindable;
        // If the value is not a bool, the pattern match fails and the color falls back to White.
        if(newValue is bool change)
            entry.TextColor = change ? Color.Yellow : Color.White;
        else 
            entry.TextColor =  Color.White;
    }
    /// <summary>
    /// The mapping is the inverse of KeyPadIsNumeric: true selects Keyboard.Default and false
    /// selects Keyboard.Numeric.
    /// </summary>
    static void OnKeyPadChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var entry = (LoginEntry)bindable;
        // If the value is not a bool, the keyboard falls back to Numeric.
        if(newValue is bool change)
            entry.Keyboard = change ? Keyboard.Default : Keyboard.Numeric;
        else 
            entry.Keyboard =  Keyboard.Numeric;
    }
    
    public Color BorderColor
    {
        get => (Color)GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }
    public bool KeyPadNormal
    {
        get => (bool)GetValue(KeyPadNormalProperty);
        set => SetValue(KeyPadNormalProperty, value);
    }
    public bool TextColorNormal
    {
        get => (bool)GetValue(TextColorNormalProperty);
        set => SetValue(TextColorNormalProperty, value);
    }

    /// <summary>
    /// IsValid defaults to true; this class stores it together with InvalidAccentColor but does not
    /// change any visuals from either one.
    /// </summary>
    public bool IsValid
    {
        get => (bool)GetValue(IsValidProperty);
        set => SetValue(IsValidProperty, value);
    }

    public Color InvalidAccentColor
    {
        get => (Color)GetValue(InvalidAccentColorProperty);
        set => SetValue(InvalidAccentColorProperty, value);
    }
    public int PasswordCursorPosition
    {
        get => (int)GetValue(PasswordCursorPositionProperty);
        set
        {
            // Setting the same value twice in a row does not raise the change callback again, so
            // the caret is not moved back to that position a second time.
            SetValue(PasswordCursorPositionProperty, value);
        } 
    }
    #endregion PROPERTIES
}
