/*
 * Code-behind page whose controls come from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Info
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CasinoInformationPage : ContentPage
	{
		public CasinoInformationPage()
		{
			// Loads XAML-defined controls; named elements exist only afterward.
			InitializeComponent();
		}
	}


}
