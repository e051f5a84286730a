/*
 * Builds the edit-email modal page from XAML; CleanupPage nulls the view model, binding context
 * and content, then the PageHeader and PageContainerLayout references.
 */
using MELNOVIK.Controls;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditEmailPage : ModalPage, IPageLifetime
    {
        public EditEmailPage ()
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
