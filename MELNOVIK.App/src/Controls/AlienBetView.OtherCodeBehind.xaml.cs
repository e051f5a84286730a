/*
 * Code-behind for a XAML-compiled content view whose constructor just loads the markup-defined
 * layout.
 */
using MELNOVIK;
using EVROLIN.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlienBetView : ContentView
    {
        public AlienBetView()
        {
            InitializeComponent();
        }
    }
}
