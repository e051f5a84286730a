/*
 * Code-behind for the compiled XAML sports page, implementing IPageLifetime with an empty
 * CleanupPage.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SportsPage : ContentPage, IPageLifetime
    {
        public SportsPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
