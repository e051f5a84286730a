/*
 * Code-behind for a compiled XAML content view; its constructor only loads the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BetSlipView : ContentView
	{
		public BetSlipView()
		{
			// Builds the XAML-defined children, so they exist only after this call.
			InitializeComponent();
        }
	}
}
