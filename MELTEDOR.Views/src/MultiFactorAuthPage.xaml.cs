/*
 * Runs a six-box entry for a one-character-per-box code. Typing a character into a box enables the
 * next box and moves focus to it, and extra characters are cut down to the first. Once a box from
 * the second onward has been emptied, its OnBackspace event is hooked so that a later backspace
 * moves focus back to the previous box and clears it. While the page is shown, Android pans the
 * window for the keyboard; when it leaves, the keyboard is hidden and the loading indicator is
 * reset.
 */
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using MELNOVIK;
using MELNOVIK.Controls;
using MELNOVIK.Ioc;
using MELNOVIK.VM;

namespace MELTEDOR.Views;

public partial class MultiFactorAuthPage : ModalPage
{
    #region Constructor
    /// <summary>
    /// Only step1 starts enabled; each later box is enabled by the handler of the box before it,
    /// once that box gets its first character.
    /// </summary>
    public MultiFactorAuthPage()
	{
		InitializeComponent();

        step2.IsEnabled = false;
        step3.IsEnabled = false;
        step4.IsEnabled = false;
        step5.IsEnabled = false;
        step6.IsEnabled = false;
    }

    #endregion

    #region Events
    protected override void OnAppearing()
    {
        base.OnAppearing();

        var mainPage = Microsoft.Maui.Controls.Application.Current;
        // Pan mode moves the window content instead of resizing it when the keyboard opens, which
        // keeps the focused box in view.
        mainPage.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().SetWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        var keyboardHelper = SimpleIoc.Default.GetInstance<IKeyboardHelper>();
        keyboardHelper.HideKeyboard();

        // Clearing the flag here means the page does not keep showing the loading state after it
        // is closed.
        LoadingCheck.IsLoading = false;
    }
    #endregion

    #region Methods

    /// <summary>
    /// When paste or fast typing puts several characters in at once, e.g. "123", the box is set to
    /// "1". Setting Text runs this handler again with one character, which enables step2 if it is
    /// empty, and focus then moves to step2.
    /// </summary>
    private void step1_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (e.NewTextValue != null && e.NewTextValue.Length == 1)
        {
            // The next box is only enabled and focused while it is still empty, so retyping a box
            // does not jump over boxes that are already filled.
            if (string.IsNullOrEmpty(step2.Text))
            {
                step2.IsEnabled = true;
                step2.Focus();
            }
        }
        else if (e.NewTextValue != null && e.NewTextValue.Length > 1)
        {
            var temp = e.NewTextValue.Substring(0, 1);
            this.step1.Text = temp;
            step2.Focus();
        }
    }

    private void step2_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (e.NewTextValue != null && e.NewTextValue.Length == 1)
        {
            if (string.IsNullOrEmpty(step3.Text))
            {
                step3.IsEnabled = true;
                step3.Focus();
            }
        }
        else if (e.NewTextValue != null && e.NewTextValue.Length > 1)
        {
            var temp = e.NewTextValue.Substring(0, 1);
            this.step2.Text = temp;
            step3.Focus();
        }

        // The backspace hook is added only once the box is empty, so a backspace in an empty box
        // goes back to step1.
        if (e.NewTextValue != null && e.NewTextValue.Length == 0)
        {
            step2.OnBackspace += EntryBackspaceEventHandler2;
        }
    }

    private void step3_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (e.NewTextValue != null && e.NewTextValue.Length == 1)
        {
            if (string.IsNullOrEmpty(step4.Text))
            {
                step4.IsEnabled = true;
                step4.Focus();
            }
        }
        else if (e.NewTextValue != null && e.NewTextValue.Length > 1)
        {
            var temp = e.NewTextValue.Substring(0, 1);
            this.step3.Text = temp;
            step4.Focus();
        }

        if (e.NewTextValue != null && e.NewTextValue.Length == 0)
        {
            step3.OnBackspace += EntryBackspaceEventHandler3;
        }
    }

    private void step4_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (e.NewTextValue != null && e.NewTextValue.Length == 1)
        {
            if (string.IsNullOrEmpty(step5.Text))
            {
                step5.IsEnabled = true;
                step5.Focus();
            }
        }
        else if (e.NewTextValue != null && e.NewTextValue.Length > 1)
        {
            var temp = e.NewTextValue.Substring(0, 1);
            this.step4.Text = temp;
            step5.Focus();
        }

        if (e.NewTextValue != null && e.NewTextValue.Length == 0)
        {
            step4.OnBackspace += EntryBackspaceEventHandler4;
        }
    }

    private void step5_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (e.NewTextValue != null && e.NewTextValue.Length == 1)
        {
            if (string.IsNullOrEmpty(step6.Text))
            {
                step6.IsEnabled = true;
                step6.Focus();
            }
        }
        else if (e.NewTextValue != null && e.NewTextValue.Length > 1)
        {
            var temp = e.NewTextValue.Substring(0, 1);
            this.step5.Text = temp;
            step6.Focus();
        }

        if (e.NewTextValue != null && e.NewTextValue.Length == 0)
        {
            step5.OnBackspace += EntryBackspaceEventHandler5;
        }
    }

    public void step6_TextChanged(object sender, TextChangedEventArgs e)
    {
        // As the last box, step6 has no box to advance to, so it only trims input to one
        // character.
        if (e.NewTextValue != null && e.NewTextValue.Length > 1)
        {
            var temp = e.NewTextValue.Substring(0, 1);
            this.step6.Text = temp;
        }

        if (e.NewTextValue != null && e.NewTextValue.Length == 0)
        {
            step6.OnBackspace += EntryBackspaceEventHandler6;
        }
    }

    /// <summary>
    /// Focus moves to step1 before it is cleared. Clearing it runs step1_TextChanged with empty
    /// text, and that handler changes nothing for empty text.
    /// </summary>
    public void EntryBackspaceEventHandler2(object? sender, EventArgs e)
    {
        step1.Focus();
        this.step1.Text = string.Empty;
    }

    public void EntryBackspaceEventHandler3(object? sender, EventArgs e)
    {
        step2.Focus();
        this.step2.Text = string.Empty;
    }

    public void EntryBackspaceEventHandler4(object? sender, EventArgs e)
    {
        step3.Focus();
        this.step3.Text = string.Empty;
    }

    public void EntryBackspaceEventHandler5(object? sender, EventArgs e)
    {
        step4.Focus();
        this.step4.Text = string.Empty;
    }

    public void EntryBackspaceEventHandler6(object? sender, EventArgs e)
    {
        step5.Focus();
        this.step5.Text = string.Empty;
    }

    #endregion
}
