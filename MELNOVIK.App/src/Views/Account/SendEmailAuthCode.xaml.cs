/*
 * Modal page loaded from compiled XAML when constructed; CleanupPage lets its owner drop the
 * page's binding context.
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
            // Setting null detaches the page's bindings from the previous view model.
            BindingContext = null;
        }
    }
}
