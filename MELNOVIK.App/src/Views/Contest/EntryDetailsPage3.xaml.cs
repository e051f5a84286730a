/*
 * Code-behind for a compiled XAML contest page that builds its controls when constructed and
 * clears its binding context on cleanup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Contest
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EntryDetailsPage3 : ContentPage, IPageLifetime
	{
		public EntryDetailsPage3()
		{
			InitializeComponent();
		}

        public void CleanupPage()
        {
            // Setting null detaches the page's data bindings from the view model they were bound
            // to.
            BindingContext = null;
        }

    }
}
