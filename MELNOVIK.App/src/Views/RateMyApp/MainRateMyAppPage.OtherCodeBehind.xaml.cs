/*
 * ContentView code-behind with no logic of its own; the constructor only calls InitializeComponent
 * to build the layout from its compiled XAML.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Framework;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.RateMyApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainRateMyAppPage : ContentView
    {
        public MainRateMyAppPage()
        {
            InitializeComponent();
        }
    }
}
