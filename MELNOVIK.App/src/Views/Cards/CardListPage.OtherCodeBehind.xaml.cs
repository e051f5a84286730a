/*
 * Code-behind that builds the card list page from its compiled XAML when constructed.
 */
using Xamarin.Forms;
using MELNOVIK.ViewModels;
using MELNOVIK.Utility;
using MELNOVIK.Views.Common;
using MELNOVIK.Common;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Cards
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardListPage : ContentPage, IPageLifetime
	{
		public CardListPage()
		{
			InitializeComponent();					
		}
		
		/// <summary>
		/// Empty, so cleanup through IPageLifetime does nothing.
		/// </summary>
		public void CleanupPage()
		{			
		}
	}
}
