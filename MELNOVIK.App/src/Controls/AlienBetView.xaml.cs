/*
 * Code-behind for a content view whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlienBetView : ContentView
    {
        public AlienBetView()
        {
            // Builds the children declared in XAML; they can't be used before this runs.
            InitializeComponent();
        }
    }
}
