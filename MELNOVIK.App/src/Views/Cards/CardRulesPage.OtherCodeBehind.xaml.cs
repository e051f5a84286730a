/*
 * Code-behind that builds the card rules page from its compiled XAML.
 */
using Xamarin.Forms;
using MELNOVIK.Views.Common;


using MELNOVIK.Utility;
using MELNOVIK.Models;
using MELNOVIK.ViewModels;
using MELNOVIK.Common;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Cards
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardRulesPage : ContentPage, IPageLifetime
	{
		public CardRulesPage()
		{
			// Loads the controls declared in the page's XAML markup.
			InitializeComponent();
		}

		public void CleanupPage()
		{			
		}
	}
}
