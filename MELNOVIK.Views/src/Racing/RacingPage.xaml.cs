/*
 * Code-behind for a MAUI page whose layout is XAML compiled at build time.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace MELNOVIK.Views.Racing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RacingPage : ContentPage
    {
        public RacingPage()
        {
            // Builds the XAML-declared controls; named elements stay null before this call.
            InitializeComponent();
        }
    }
}
