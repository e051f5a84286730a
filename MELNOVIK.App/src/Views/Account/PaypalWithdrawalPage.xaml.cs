/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in XAML and compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaypalWithdrawalPage : ContentPage
    {
        public PaypalWithdrawalPage()
        {
            // Builds the controls declared in the XAML, so without this call the page has no
            // content.
            InitializeComponent();
        }
    }
}
