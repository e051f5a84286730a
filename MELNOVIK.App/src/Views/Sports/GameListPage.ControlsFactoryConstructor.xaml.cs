/*
 * Constructs the game list page, binding it to the game list view model reached through the shared
 * sport view model.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListPage : ContentPage, IPageLifetime
    {
        internal GameListPage()
        {
            // Assigned before InitializeComponent so the XAML bindings find their source as they
            // are built.
            this.BindingContext = ControlsFactory.SportViewModel.GameListPageViewModel;

            InitializeComponent();
        }
    }
}
