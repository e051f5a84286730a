/*
 * Code-behind for a compiled XAML resource dictionary that loads its resources on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Dictionaries
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ConfirmationPageDictionary : ResourceDictionary
    {
        public ConfirmationPageDictionary ()
        {
            // Loads the XAML-defined resources; without it the dictionary stays empty.
            InitializeComponent ();
        }
    }
}
