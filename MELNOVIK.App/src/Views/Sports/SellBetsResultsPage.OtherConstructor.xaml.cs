/*
 * Code-behind for the compiled XAML sell bets results page, implementing IPageLifetime with a
 * CleanupPage that performs no work.
 */
using MELNOVIK.Model.Sport;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellBetsResultsPage : ContentPage, IPageLifetime
    {
        public SellBetsResultsPage()
        {            
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
