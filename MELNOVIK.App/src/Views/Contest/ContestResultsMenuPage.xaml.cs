/*
 * Code-behind for a compiled XAML page that builds its view in the constructor and clears its
 * binding context when the page is cleaned up.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Contests;

namespace MELNOVIK.Views.Contest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContestResultsMenuPage : ContentPage, IPageLifetime
	{
		public ContestResultsMenuPage ()
		{
			InitializeComponent ();
        }

        public void CleanupPage()
        {
            // Setting the binding context to null detaches the page's bindings from their source
            // object.
            this.BindingContext = null;
        }
    }
}
