/*
 * Builds the PayPal withdrawal page from its XAML, with no added behavior.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PaypalWithdrawalPage : ContentPage
	{
		public PaypalWithdrawalPage ()
		{
			InitializeComponent ();
		}
	}
}
