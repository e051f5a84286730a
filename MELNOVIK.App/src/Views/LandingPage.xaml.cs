/*
 * Code-behind for a compiled XAML page that builds its UI, sets the Android soft keyboard to
 * resize the window whenever the page appears, and leaves the IPageLifetime cleanup hook empty.
 */
using MELNOVIK.Platform;
using MELNOVIK.ViewModels;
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
            // This is set on the current Application, so it stays in effect after this page is
            // left.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Xamarin.Forms.Application.Current, Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
        }

        public void CleanupPage()
        {
        }
    }
}
