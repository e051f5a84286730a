/*
 * Builds the history summary page from XAML; CleanupPage drops the ViewModel reference, then the
 * binding context, then the content.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AcctHistorySummaryPage : ContentPage, IPageLifetime
	{
		public AcctHistorySummaryPage ()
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
