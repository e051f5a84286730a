/*
 * Page that shows a view built by ViewFactory from the "SettingsMenu" key and drops its binding
 * context on cleanup.
 */
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsMenuPage : ContentPage, IPageLifetime
    {
        public SettingsMenuPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates MenuContainer.
            MenuContainer.Content = ViewFactory.CreateView("SettingsMenu");
        }

        public void CleanupPage()
        {
            BindingContext = null;
        }
    }
}
