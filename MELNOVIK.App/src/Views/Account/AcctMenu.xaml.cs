/*
 * Code-behind for a Xamarin.Forms content view whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcctMenu : ContentView
    {
        public AcctMenu()
        {
            // Builds the XAML-declared children, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
