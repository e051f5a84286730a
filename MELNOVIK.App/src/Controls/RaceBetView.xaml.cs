/*
 * A Xamarin.Forms content view whose XAML markup is compiled at build time.
 */
using MELNOVIK.Model.Racing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RaceBetView : ContentView
    {
        public RaceBetView()
        {
            // Builds the children declared in XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
