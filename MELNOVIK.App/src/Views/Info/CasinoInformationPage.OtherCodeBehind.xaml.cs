/*
 * Code-behind that builds the casino information page from compiled XAML; it implements no cleanup
 * hook.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.Utility;
using MELNOVIK.Common;

namespace MELNOVIK.Views.Info
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CasinoInformationPage : ContentPage
	{
		public CasinoInformationPage()
		{
			InitializeComponent();
		}
	}
}
