/*
 * Code-behind for a Xamarin.Forms content view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SightlineEnrollView : ContentView
    {
        public SightlineEnrollView()
        {
            // Builds the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
