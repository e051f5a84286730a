/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MELNOVIK.Views.Racing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RacingPage : ContentPage
    {

        public RacingPage()
        {
            // Builds the XAML-declared controls, so named elements can be used only after this
            // call.
            InitializeComponent();
        }
    }
}
