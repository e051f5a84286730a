/*
 * Code-behind for a modal page whose layout is defined in XAML compiled at build time.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PXPVipPreferedAddAccountPage : MELNOVIK.Controls.ModalPage, IPageLifetime
    {
        public PXPVipPreferedAddAccountPage()
        {
            // Builds the XAML layout; named elements from the markup are only set after this call.
            InitializeComponent ();
        }
        public void CleanupPage()
        {

        }
    }
}
