/*
 * Code-behind for the about page: it loads the XAML layout and has nothing to release when the
 * page is cleaned up.
 */
using MELNOVIK.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Info
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage, ViewModels.IPageLifetime
    {
        public AboutPage()
        {
            this.InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
