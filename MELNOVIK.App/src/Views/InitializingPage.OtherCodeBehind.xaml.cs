/*
 * Code-behind for the compiled XAML initializing page; it builds its components and meets
 * IPageLifetime with a CleanupPage that does nothing.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InitializingPage : ContentPage, IPageLifetime
    {
        public InitializingPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
        }
    }
}
