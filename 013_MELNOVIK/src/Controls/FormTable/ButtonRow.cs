using System.Windows.Input;
using PELNEREN.MVVM;
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public partial class ButtonRow : ContentView
    {
        /// <summary>
        /// Command, CommandParameter and AccessoryIconPath are only stored here for bindings. This
        /// class never runs the command.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                propertyName: nameof(Command),
                returnType: typeof(ICommand),
                declaringType: typeof(ButtonRow));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                propertyName: nameof(CommandParameter),
                returnType: typeof(object),
                declaringType: typeof(ButtonRow));

        public static readonly BindableProperty AccessoryIconPathProperty =
            BindableProperty.Create(
                propertyName: nameof(AccessoryIconPath),
                returnType: typeof(string),
                declaringType: typeof(ButtonRow));

        /// <summary>
        /// Text and IsAccessoryIconVisible write straight to child views, so a binding cannot
        /// target them.
        /// </summary>
        public string Text
        {
            set { this.Label.Text = value; }
        }

        public ICommand Command
        {
            set => SetValue(CommandProperty, value);
        }
        
        public object CommandParameter
        {
            set => SetValue(CommandParameterProperty, value);
        }
        public bool IsAccessoryIconVisible
        {
            set => this.AccessoryIcon.IsVisible = value;
        }

        public string AccessoryIconPath
        {
            set => SetValue(AccessoryIconPathProperty, value);
        }
        
        public ButtonRow()
        {
            this.InitializeComponent();
            // A transparent content background lets whatever is behind the row show through.
            this.Content.BackgroundColor = Color.Transparent;
        }
    }
}
