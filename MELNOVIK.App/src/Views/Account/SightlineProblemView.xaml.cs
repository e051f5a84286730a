/*
 * Code-behind for a compiled XAML content view that only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SightlineProblemView : ContentView
    {
        public SightlineProblemView()
        {
            // Builds the controls declared in the paired XAML; without this the view stays empty.
            InitializeComponent();
        }
    }
}
