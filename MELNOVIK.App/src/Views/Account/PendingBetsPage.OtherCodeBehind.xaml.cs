/*
 * Builds the pending-bets page from XAML; CleanupPage removes the content and the layout and
 * header references, then drops the view model and clears BindingContext last.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PendingBetsPage : ContentPage, IPageLifetime
	{
		public PendingBetsPage ()
		{
			InitializeComponent ();
		}

        public void CleanupPage()
        {
            this.Content = null;
            this.PageContainerLayout = null;
            this.PageHeader = null;
            this.ViewModel = null;
            this.BindingContext = null;
        }
    }
}
