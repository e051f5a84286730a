/*
 * Xamarin.Forms page built from compiled XAML that can release its view model through the
 * page-lifetime cleanup hook.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class AcctHistoryPage : ContentPage, IPageLifetime
	{
		public AcctHistoryPage()
		{
			InitializeComponent ();
		}

		public void CleanupPage()
		{
			// Nulling the binding context detaches the page's bindings and drops its reference to
			// the view model.
			BindingContext = null;
		}
	}
}
