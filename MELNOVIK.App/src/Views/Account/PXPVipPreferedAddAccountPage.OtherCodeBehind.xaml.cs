/*
 * Builds the modal page for adding a PXPVipPrefered account from XAML and, on cleanup, nulls its
 * view model, then its binding context, then its content.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PXPVipPreferedAddAccountPage : ModalPage, IPageLifetime
    {
        public PXPVipPreferedAddAccountPage ()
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
