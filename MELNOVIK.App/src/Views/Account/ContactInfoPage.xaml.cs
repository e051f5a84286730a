/*
 * Code-behind for an account page that builds its compiled XAML when constructed and drops its
 * binding context on cleanup.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactInfoPage : IPageLifetime
    {
        public ContactInfoPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Nulling the context unhooks the page's bindings from whatever view model was
            // attached.
            BindingContext = null;
        }
    }
}
