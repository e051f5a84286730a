/*
 * Code-behind for the compiled XAML landing page, implementing IPageLifetime; OnAppearing only
 * passes through to the base page, and CleanupPage does no work.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingPage : ContentPage, IPageLifetime
    {
        public LandingPage()
        {
            InitializeComponent();            
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        public void CleanupPage()
        {
        }
    }
}
