/*
 * Code-behind for the sell-bet results page: it loads its XAML layout, and CleanupPage, which
 * IPageLifetime requires, has nothing to release.
 */
using MELNOVIK.Model;
using MELNOVIK.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellBetResultsPage : ContentPage, ViewModels.IPageLifetime
    {
        public SellBetResultsPage()
        {
            this.InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
