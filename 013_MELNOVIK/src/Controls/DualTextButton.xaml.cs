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
            set => SetValue(Text1Property, value);
        }

        private static void Text1ColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public Color Text1Color
        {
            set => SetValue(Text1ColorProperty, value);
        }

        private static void Font1SizePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public double Font1Size
        {
            set => SetValue(Font1SizeProperty, value);
        }

        private static void Font1AttributesPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public FontAttributes Font1Attributes
        {
            set => SetValue(Font1AttributesProperty, value);
        }

        private static void Text2PropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }
        public string Text2
        {
            set => SetValue(Text2Property, value);
        }

        private static void Font2SizePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public double Font2Size
        {
            set => SetValue(Font2SizeProperty, value);
        }

        private static void Text2ColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public Color Text2Color
        {
            set => SetValue(Text2ColorProperty, value);
        }

        private static void Font2AttributesPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public FontAttributes Font2Attributes
        {
            set => SetValue(Font2AttributesProperty, value);
        }

        private static void IconColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public Color IconColor {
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
            set => SetValue (CommandProperty, value);
        }

        /// <summary>
        /// Goes through the Text1 setter, so it lands in Text1Property like any bound value.
        /// </summary>
        void OnText1Changed(string newValue)
        {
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
