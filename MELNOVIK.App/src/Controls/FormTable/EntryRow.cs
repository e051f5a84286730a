/*
 * A captioned single-line entry with a floating caption and an error label for validation
 * messages. When the entry gains focus, the caption fades in at its resting spot. When the entry
 * loses focus while empty, the caption fades out and slides 20 units down. IsValid and
 * ValidationErrors are bindable, and their change callbacks route new values through the
 * write-only setters that update the error label.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public partial class EntryRow : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                propertyName: nameof(Text),
                returnType: typeof(string),
                declaringType: typeof(EntryRow));

        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(
                propertyName: nameof(IsPassword),
                returnType: typeof(bool),
                declaringType: typeof(EntryRow));

        public static readonly BindableProperty NextViewProperty =
            BindableProperty.Create(
                propertyName: nameof(NextView),
                returnType: typeof(View),
                declaringType: typeof(EntryRow));

        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(
                propertyName: nameof(IsValid),
                returnType: typeof(bool),
                declaringType: typeof(EntryRow),
                defaultValue: true,
                propertyChanged: (bindable, oldValue, newValue) => ((EntryRow)bindable).IsValid = (bool)newValue);

        public static readonly BindableProperty ValidationErrorsProperty =
            BindableProperty.Create(
                propertyName: nameof(ValidationErrors),
                returnType: typeof(IEnumerable<string>),
                declaringType: typeof(EntryRow),
                propertyChanged: (bindable, oldValue, newValue) => ((EntryRow)bindable).ValidationErrors = (IEnumerable<string>)newValue);

        public EntryRow()
        {
            this.InitializeComponent();
            // Entry exists only after InitializeComponent has run, so this line must stay after
            // that call.
            this.Entry.IsEnabled = true;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            // Restores the caption to full opacity and zero margin whenever Text is assigned
            // through this property. A binding writes TextProperty with SetValue and skips these
            // lines.
            set
            {
                SetValue(TextProperty, value);
                this.Label.Opacity = 1;
                this.Label.Margin = new Thickness(0,0,0,0);
            }
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public string FieldLabel
        {
            set => this.Label.Text = value;
        }

        public string Placeholder
        {
            set => this.Entry.Placeholder = value;
        }

        public Keyboard Keyboard
        {
            set 
            { 
                this.Entry.Keyboard = value; 
            }
        }
        
        public ReturnType ReturnType
        {
            set { this.Entry.ReturnType = value; }
        }
        
        public View NextView
        {
            set => SetValue(NextViewProperty, value);
        }

        public bool IsValid
        {
            set => this.ErrorLabel.IsVisible = !value;
        }

        public IEnumerable<string> ValidationErrors
        {
            // One error per line; none when the binding context is cleared (null).
            set => this.ErrorLabel.Text = string.Join(System.Environment.NewLine, value ?? new string[0]);
        }

        private void EntryRow_FocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            if (e.Focus)
            {
                this.Label.FadeTo(1);
                this.Label.TranslateTo(0, 0);
            }
            else
            {
                // Null and empty text both count as empty, while text made only of spaces keeps
                // the caption shown.
                if (this.Entry.Text == null || this.Entry.Text == "")
                {
                    this.Label.FadeTo(0);
                    // Moves the caption down 20 units; TranslateTo(0, 0) undoes this on the next
                    // focus.
                    this.Label.TranslateTo(0, 20);
                }
            }
        }
    }
}
