using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Dictionaries
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ColorDictionary : ResourceDictionary
    {
        public ColorDictionary ()
        {
            // Loads the colours of the bet confirmation template (its background and error text)
            // from ColorDictionary.xaml.
            InitializeComponent ();
        }
    }
}
