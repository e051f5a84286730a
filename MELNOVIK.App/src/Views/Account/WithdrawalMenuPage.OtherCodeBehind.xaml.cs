/*
 * Menu page code-behind whose IPageLifetime CleanupPage sets BindingContext to null and so
 * releases the view model.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawalMenuPage : ContentPage, IPageLifetime
    {
        public WithdrawalMenuPage()
        {
            InitializeComponent();
        }
        public void CleanupPage()
        {
            BindingContext = null;
        }
    }
}
