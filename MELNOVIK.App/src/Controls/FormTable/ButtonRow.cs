/*
 * Declares a form-table row with five bindable properties for its text, accessory icon and command
 * data. Each CLR property wraps GetValue and SetValue, so XAML bindings and code read and write
 * the same stored value. Only Text and IsAccessoryIconVisible reach child views. They do so
 * through change handlers that fire only when the stored value actually changes.
 */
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
        /// The handler runs only on a real change. The default is null, so Label keeps its XAML
        /// text until Text gets a different value, and setting the same string twice writes Label
        /// only once.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                propertyName: nameof(Text),
                returnType: typeof(string),
                declaringType: typeof(ButtonRow),
                propertyChanged: (bindable, oldValue, newValue) => ((ButtonRow)bindable).Label.Text = (string)newValue);

        /// <summary>
        /// The default is true, so the handler does not run at start and AccessoryIcon keeps its
        /// XAML visibility. Setting false hides the icon, and setting true again shows it.
        /// </summary>
        public static readonly BindableProperty IsAccessoryIconVisibleProperty =
            BindableProperty.Create(
                propertyName: nameof(IsAccessoryIconVisible),
                returnType: typeof(bool),
                declaringType: typeof(ButtonRow),
                defaultValue: true,
                propertyChanged: (bindable, oldValue, newValue) => ((ButtonRow)bindable).AccessoryIcon.IsVisible = (bool)newValue);

        /// <summary>
        /// Text and IsAccessoryIconVisible are stored like the others; their change handlers above
        /// write them to the child views.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set { SetValue(TextProperty, value); }
        }

        public ICommand Command
        {
            // This property has no change handler, so replacing the command only stores it and
            // changes nothing else in this class.
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
        
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }
        public bool IsAccessoryIconVisible
        {
            get => (bool)GetValue(IsAccessoryIconVisibleProperty);
            set => SetValue(IsAccessoryIconVisibleProperty, value);
        }

        public string AccessoryIconPath
        {
            get => (string)GetValue(AccessoryIconPathProperty);
            set => SetValue(AccessoryIconPathProperty, value);
        }
        
        public ButtonRow()
        {
            // This call must come first, because it creates Label, AccessoryIcon and Content,
            // which both change handlers and the next line use.
            this.InitializeComponent();
            // A transparent content background lets whatever is behind the row show through.
            this.Content.BackgroundColor = Color.Transparent;
        }
    }
}
