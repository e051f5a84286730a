/*
 * Code-behind that builds the card page from its compiled XAML when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Views.Common;
using MELNOVIK.Utility;
using MELNOVIK.ViewModels;
using MELNOVIK.Common;

namespace MELNOVIK.Views.Cards
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardPage : ContentPage, IPageLifetime
	{
		public CardPage()
		{
			InitializeComponent();			
		}

		/// <summary>
		/// Empty; nothing here to release.
		/// </summary>
		public void CleanupPage()
		{			
		}
	}
}
