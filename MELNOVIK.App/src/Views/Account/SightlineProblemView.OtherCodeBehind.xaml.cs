/*
 * Content view code-behind that does nothing but load its compiled XAML layout in the constructor.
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
            InitializeComponent();
        }
    }
}
