/*
 * Xamarin.Forms page built from compiled XAML, whose CleanupPage method releases its binding
 * context when its lifetime ends.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SightlineWithdrawalPage : ContentPage, IPageLifetime
    {
        public SightlineWithdrawalPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Nulling BindingContext detaches the page's bindings from its former view model.
            BindingContext = null;
        }
    }
}
