/*
 * Code-behind for a compiled-XAML Xamarin.Forms page that builds its UI in the constructor and can
 * drop its binding context on cleanup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcctHistorySummaryPage : ContentPage, IPageLifetime
    {
        public AcctHistorySummaryPage()
        {
            InitializeComponent();
        }

        public void CleanupPage()
        {
            // Nulling the binding context detaches every binding, so the page no longer holds its
            // view model.
            BindingContext = null;
        }
    }
}
