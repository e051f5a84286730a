/*
 * ContentPage code-behind whose constructor only builds the XAML-compiled layout; the
 * IPageLifetime CleanupPage has an empty body, so calling it changes nothing on this page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.Framework;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationSettingsPage : ContentPage, IPageLifetime
    {

        public LocationSettingsPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
