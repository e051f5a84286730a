/*
 * Code-behind for a ContentView whose constructor builds its layout from the compiled XAML through
 * InitializeComponent.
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
            InitializeComponent();
        }
    }
}
