/*
 * Builds the card-bet creation page from XAML; CleanupPage clears its binding context and then its
 * content, and touches no view model.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Cards
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreateCardBetPage : ContentPage, IPageLifetime
	{
		public CreateCardBetPage ()
		{
			InitializeComponent ();
		}

		public void CleanupPage()
		{
            this.BindingContext = null;
            this.Content = null;
        }
	}
}
