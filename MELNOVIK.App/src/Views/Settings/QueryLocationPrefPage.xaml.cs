/*
 * Settings page compiled from XAML that ignores the hardware back button and clears its binding
 * context during cleanup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Settings;

namespace MELNOVIK.Views.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QueryLocationPrefPage : ContentPage, IPageLifetime
	{
		public QueryLocationPrefPage()
		{
			InitializeComponent();
		}

		public void CleanupPage()
		{
			BindingContext = null;
		}

		protected override bool OnBackButtonPressed()
		{
			// Returning true marks the back press as handled, so the page is not popped.
			return true;
		}

	} // end class
} // end namespace
