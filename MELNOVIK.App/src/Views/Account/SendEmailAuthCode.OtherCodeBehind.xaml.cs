/*
 * Modal page code-behind whose IPageLifetime CleanupPage sets BindingContext to null, so the page
 * no longer refers to its view model.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendEmailAuthCode : ModalPage, IPageLifetime
    {
        public SendEmailAuthCode()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            BindingContext = null;
        }
    }
}
