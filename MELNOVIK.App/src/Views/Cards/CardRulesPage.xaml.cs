/*
 * Page code-behind that builds its compiled XAML layout and can drop its bound data on cleanup.
 */
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Cards
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardRulesPage : ContentPage, IPageLifetime
	{
		public CardRulesPage()
		{
			InitializeComponent();
		}

		public void CleanupPage()
		{
			// Nulling the context detaches the page's inherited bindings from their source object.
			BindingContext = null;
		}
	}
}
