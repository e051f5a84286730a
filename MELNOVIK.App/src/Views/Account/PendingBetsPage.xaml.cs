using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	/// <summary>
	/// Page to display pending (unresolved) bets.
	/// </summary>
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class PendingBetsPage : ContentPage, IPageLifetime
	{
		#region Constructor

		public PendingBetsPage ()
		{
			// Must run before the page is shown, since it builds the header and list from the
			// XAML.
			InitializeComponent ();
		}

		#endregion

		public void CleanupPage ()
		{
			// Dropping the binding context detaches the view model, so bindings stop updating this
			// page once it is cleaned up.
			BindingContext = null;
		}
	} // end of class
}
