/*
 * Compiled-XAML page whose constructor builds its layout and whose CleanupPage, from
 * IPageLifetime, detaches its view model.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SportsEntryLegDetailsPage : ContentPage, IPageLifetime
	{
        

		public SportsEntryLegDetailsPage ()
		{
			InitializeComponent ();
        }

        public void CleanupPage()
        {
            // Clearing the binding context drops the page's reference to its view model and leaves
            // its bindings without a source.
            this.BindingContext = null;
        }
    }
}
