using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListPage : ContentPage, MELNOVIK.ViewModels.IPageLifetime
    {
        public GameListPage()
        {
            // Loads the compiled XAML layout; named elements are unset until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Called when the app retires the page; clearing BindingContext drops the data link so the
        /// page can be released.
        /// </summary>
        public void CleanupPage()
        {
            BindingContext = null;
        }
    }
}
