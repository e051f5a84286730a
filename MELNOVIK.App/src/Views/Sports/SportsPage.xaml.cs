/*
 * Xamarin.Forms page whose layout comes from compiled XAML; apart from construction, its only
 * behaviour is a cleanup hook.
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

        public void CleanupPage ()
        {
            // Setting the context to null releases the page's reference to whatever view model was
            // bound to it.
            BindingContext = null;
        }
    }
}
