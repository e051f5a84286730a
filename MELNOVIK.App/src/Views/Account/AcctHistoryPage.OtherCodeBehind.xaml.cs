/*
 * Builds the account-history page from XAML and detaches its data and content on cleanup.
 */
using MELNOVIK.Model;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AcctHistoryPage : ContentPage, IPageLifetime
	{
		public AcctHistoryPage ()
		{
			InitializeComponent ();
		}

        public void CleanupPage()
        {
            // The context is cleared only while Content is still set, so a repeated call leaves
            // BindingContext as it is.
            if (this.Content != null)
            {
                this.BindingContext = null;
            }
            this.Content = null;
        }
    }
}
