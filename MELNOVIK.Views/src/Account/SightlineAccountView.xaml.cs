/*
 * Code-behind for a MAUI content view whose layout is defined in XAML compiled at build time.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SightlineAccountView : ContentView
    {
        public SightlineAccountView()
        {
            // Builds the XAML-declared element tree; named elements stay unset until this call.
            InitializeComponent();
        }
    }
}
