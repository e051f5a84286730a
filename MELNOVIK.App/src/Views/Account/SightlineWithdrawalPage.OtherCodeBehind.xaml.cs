/*
 * Withdrawal page code-behind whose IPageLifetime CleanupPage clears BindingContext, releasing its
 * reference to the view model.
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
            BindingContext = null;
        }
    }
}
