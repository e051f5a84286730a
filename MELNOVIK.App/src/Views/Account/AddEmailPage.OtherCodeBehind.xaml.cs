/*
 * Builds the add-email modal page from XAML and, on CleanupPage, drops its view model, binding
 * context and content, then the PageHeader and PageContainerLayout references.
 */
using MELNOVIK.Controls;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddEmailPage : ModalPage, IPageLifetime
    {
        public AddEmailPage ()
        {
            InitializeComponent ();
        }

        public void CleanupPage()
        {
            this.ViewModel = null;
            this.BindingContext = null;
            this.Content = null;
            this.PageHeader = null;
            this.PageContainerLayout = null;
        }

    }
}
