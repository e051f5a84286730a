/*
 * Builds the PXPVipPrefered deposit page from XAML, with no cleanup method of its own.
 */
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PXPVipPreferedDepositPage : ContentPage
	{
		public PXPVipPreferedDepositPage ()
		{
			InitializeComponent ();
		}
	}
}
