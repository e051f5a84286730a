/*
 * Builds the pending-bet detail page from XAML and, on cleanup, empties a bound
 * BetDetailsViewModel before detaching it and the page content.
 */
using MELNOVIK.Managers;
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using EVROLIN.Model;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PendingBetDetailPage : ContentPage, IPageLifetime
	{
		public PendingBetDetailPage ()
		{
			InitializeComponent ();
		}

        public void CleanupPage()
        {
            // Only three display properties are nulled; a context of another type, or none, skips
            // this step, and the page is still detached.
            if (this.BindingContext is BetDetailsViewModel vm)
            {
                vm.HistoryDetailInfos = null;
                vm.GameStateText = null;
                vm.Header1Text = null;
            }
            this.BindingContext = null;
            this.Content = null;
        }
    }
}
