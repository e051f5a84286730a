/*
 * Builds the balance panel view from its XAML, with no code-behind logic.
 */
using MELNOVIK.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BalancePanel : ContentView
	{
		public BalancePanel ()
		{
			InitializeComponent ();
		}
	}
}
