/*
 * Xamarin.Forms page that loads its compiled XAML when constructed and detaches its binding
 * context on cleanup.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.Sports
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SellBetsResultsPage : ContentPage, IPageLifetime
	{
        public SellBetsResultsPage ()
		{
			InitializeComponent ();
		}

        public void CleanupPage()
        {
            // Clearing the binding context disconnects the page's bindings from whatever object it
            // was bound to.
            BindingContext = null;
        }
    }
}
