/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from compiled XAML.
 */
namespace MELNOVIK.Controls
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetSoldModelView : ContentView
    {
        public BetSoldModelView()
        {
            // Builds the XAML-declared content; named child elements stay null until this runs.
            InitializeComponent();
        }
    }
}
