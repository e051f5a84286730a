/*
 * A Frame-based control built from XAML that holds two lines of text, each with its own colour,
 * font size and font attributes, plus an icon colour and a command. Every value lives in a
 * BindableProperty, so it can be set from XAML, styles or bindings and read back through the
 * matching getter. The CLR properties only wrap GetValue and SetValue, and each property registers
 * a static change callback. The constructor runs InitializeComponent before anything else.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DualTextButton : Frame
    {
        public DualTextButton()
        {
            // Must run before any property is applied, since the XAML builds the elements these
            // values style.
            InitializeComponent();
        }

        /// <summary>
        /// Defaults: text null, colours Color.Default, sizes -1.0 and attributes
        /// FontAttributes.None. Reading an unset Text1 therefore returns null.
        /// </summary>
        public static readonly BindableProperty Text1Property =
            BindableProperty.Create(nameof(Text1), typeof(string), typeof(DualTextButton), null, propertyChanged: Text1PropertyChanged);

        public static readonly BindableProperty Text1ColorProperty =
            BindableProperty.Create(nameof(Text1Color), typeof(Color), typeof(DualTextButton), Color.Default, propertyChanged: Text1ColorPropertyChanged);

        /// <summary>
        /// Font1Size reads -1.0 until a size is set; any double is stored as given, with no range
        /// check.
        /// </summary>
        public static readonly BindableProperty Font1SizeProperty =
            BindableProperty.Create(nameof(Font1Size), typeof(double), typeof(DualTextButton), -1.0, propertyChanged: Font1SizePropertyChanged);

        /// <summary>
        /// FontAttributes is a flags enum, so Bold | Italic sets both at once.
        /// </summary>
        public static readonly BindableProperty Font1AttributesProperty =
            BindableProperty.Create(nameof(Font1Attributes), typeof(FontAttributes), typeof(DualTextButton), FontAttributes.None, propertyChanged: Font1AttributesPropertyChanged);

        /// <summary>
        /// The second line mirrors the first, with the same defaults and storage, but its values
        /// are independent.
        /// </summary>
        public static readonly BindableProperty Text2Property =
            BindableProperty.Create(nameof(Text2), typeof(string), typeof(DualTextButton), null, propertyChanged: Text2PropertyChanged);

        /// <summary>
        /// The order of these declarations has no effect; each property is registered on its own.
        /// </summary>
        public static readonly BindableProperty Font2SizeProperty =
            BindableProperty.Create(nameof(Font2Size), typeof(double), typeof(DualTextButton), -1.0, propertyChanged: Font2SizePropertyChanged);

        public static readonly BindableProperty Text2ColorProperty =
            BindableProperty.Create(nameof(Text2Color), typeof(Color), typeof(DualTextButton), Color.Default, propertyChanged: Text2ColorPropertyChanged);

        public static readonly BindableProperty Font2AttributesProperty =
            BindableProperty.Create(nameof(Font2Attributes), typeof(FontAttributes), typeof(DualTextButton), FontAttributes.None, propertyChanged: Font2AttributesPropertyChanged);

        /// <summary>
        /// Color.Default until set, like the two text colours.
        /// </summary>
        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(DualTextButton), Color.Default, propertyChanged: IconColorPropertyChanged);

        /// <summary>
        /// Null until set, and a null command can be stored.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(DualTextButton), null, propertyChanged: CommandPropertyChanged);

        private static void Text1PropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        /// <summary>
        /// Each property stores through its BindableProperty rather than a field, so XAML bindings
        /// and styles can set it.
        /// </summary>
        public string Text1
        {
            // SetValue raises the matching PropertyChanged callback only when the value actually
            // changes.
            get => (string)GetValue(Text1Property);
            // SetValue rejects a value that is not a string, so the cast in the getter matches
            // whatever was stored.
            set => SetValue(Text1Property, value);
        }

        private static void Text1ColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public Color Text1Color
        {
            get => (Color)GetValue(Text1ColorProperty);
            // Setting the colour already stored raises no change callback.
            set => SetValue(Text1ColorProperty, value);
        }

        private static void Font1SizePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public double Font1Size
        {
            get => (double)GetValue(Font1SizeProperty);
            // Any double is stored unchanged, including zero or a negative value.
            set => SetValue(Font1SizeProperty, value);
        }

        private static void Font1AttributesPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public FontAttributes Font1Attributes
        {
            get => (FontAttributes)GetValue(Font1AttributesProperty);
            // The value is stored as a whole, so later setting Bold alone replaces an earlier Bold
            // | Italic.
            set => SetValue(Font1AttributesProperty, value);
        }

        private static void Text2PropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }
        public string Text2
        {
            get => (string)GetValue(Text2Property);
            // Independent of Text1; setting one never touches the other's property.
            set => SetValue(Text2Property, value);
        }

        private static void Font2SizePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public double Font2Size
        {
            get => (double)GetValue(Font2SizeProperty);
            // Reads -1.0 until set, the same as Font1Size.
            set => SetValue(Font2SizeProperty, value);
        }

        private static void Text2ColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public Color Text2Color
        {
            get => (Color)GetValue(Text2ColorProperty);
            // Stored separately from Text1Color, so each line keeps its own colour.
            set => SetValue(Text2ColorProperty, value);
        }

        private static void Font2AttributesPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public FontAttributes Font2Attributes
        {
            get => (FontAttributes)GetValue(Font2AttributesProperty);
            // Like Font1Attributes, the flags are replaced as a whole on each set.
            set => SetValue(Font2AttributesProperty, value);
        }

        private static void IconColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public Color IconColor {
            // Returns Color.Default until a colour is set.
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        private static void CommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        /// <summary>
        /// The command is held as a bindable value; setting it to null is allowed.
        /// </summary>
        public ICommand Command
        {
            // Returns null until a command has been set.
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue (CommandProperty, value);
        }

        /// <summary>
        /// Goes through the Text1 setter, so it lands in Text1Property like any bound value.
        /// </summary>
        void OnText1Changed(string newValue)
        {
            // Setting the same text again stores nothing new and raises no callback.
            this.Text1 = newValue;
        }

        /// <summary>
        /// Same as for Text1: the value is stored in Text2Property.
        /// </summary>
        void OnText2Changed(string newValue)
        {
            this.Text2 = newValue;
        } 
    }
}
