/*
 * Builds the PXPVipPrefered enrollment modal page from XAML; CleanupPage clears the view model,
 * then the binding context, then the page content.
 */
using MELNOVIK.Controls;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PXPVipPreferedEnrollmentPage : ModalPage, IPageLifetime
    {
        public PXPVipPreferedEnrollmentPage ()
        {
            InitializeComponent ();
        }
        public void CleanupPage()
        {
            this.ViewModel = null;
            this.BindingContext = null;
            this.Content = null;
        }

    }
}
