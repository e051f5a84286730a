/*
 * Builds the deposit menu page from XAML and, when cleaned up, drops its view model, binding
 * context and content so the page holds no further references to them.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using KPController = MELNOVIK.Controls.KPController;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DepositMenuPage : ContentPage, IPageLifetime
    {
        public DepositMenuPage ()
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
