/*
 * Code-behind for a compiled XAML page: the constructor builds the UI, and CleanupPage, from
 * IPageLifetime, detaches the page from its view model.
 */
using MELNOVIK.Behaviors;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Contest
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EntryDetailsPage : ContentPage, IPageLifetime
	{
		public EntryDetailsPage()
		{
			InitializeComponent();
		}

        public void CleanupPage()
        {
            // Nulling the binding context also clears it for child elements that inherit it, so
            // their bindings no longer point at the old view model.
            this.BindingContext = null;
        }
    }
}
