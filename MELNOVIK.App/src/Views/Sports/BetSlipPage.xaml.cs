/*
 * Tabbed page whose only logic of its own is releasing its view model when CleanupPage clears the
 * binding context.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetSlipPage : BaseTabbedPage, IPageLifetime
    {
        public BetSlipPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            BindingContext = null;
        }
    }
}
