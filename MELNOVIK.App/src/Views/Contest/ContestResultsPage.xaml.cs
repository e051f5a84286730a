using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ContestResultsPage : ContentPage, IPageLifetime
	{
		public ContestResultsPage ()
		{
			// Loads the compiled XAML, which assigns named elements such as Grid.
			InitializeComponent ();
		}

		// Clean up a bit of the memory on page exit
		public void CleanupPage()
		{
			// Dropping the binding context on exit releases the page's hold on its view model and
			// its entries.
			BindingContext = null;
		}
	}
}
