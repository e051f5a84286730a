/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PXPVipPreferedWithdrawalPage : ContentPage
	{
        public PXPVipPreferedWithdrawalPage()
		{
			// Builds the controls declared in the page's XAML.
			InitializeComponent ();
		}
	}
}
