/*
 * Xamarin.Forms page that loads its compiled XAML, drops its view model on cleanup, and ignores
 * the hardware back button whenever the navigation bar's back button is hidden.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmBetsPage : BaseContentPage, IPageLifetime
    {
        public ConfirmBetsPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Clearing the binding context detaches the page's bindings from its view model.
            BindingContext = null;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the page stays open; the default back
            // handling runs only when the back button is shown.
            return NavigationPage.GetHasBackButton(this) ? base.OnBackButtonPressed() : true;
        }
    }
}
