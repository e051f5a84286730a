/*
 * Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TransfersPage : ContentPage
	{
		public TransfersPage()
		{
			// Builds the controls declared in the XAML.
			InitializeComponent();
		}
	}
}
