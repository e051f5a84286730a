/*
 * ContentView code-behind whose only work is loading its compiled XAML layout in the constructor
 * via InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.RateMyApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackPage : ContentView
    {
        public FeedbackPage()
        {
            InitializeComponent();
        }
    }
}
