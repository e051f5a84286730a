/*
 * Code-behind for the compiled XAML game list page, implementing IPageLifetime with a CleanupPage
 * that performs no work.
 */
using MELNOVIK.Model.Sport;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListPage : ContentPage, IPageLifetime
    {
        public GameListPage()
        {            
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
