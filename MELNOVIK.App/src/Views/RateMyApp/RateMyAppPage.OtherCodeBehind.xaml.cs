/*
 * ContentView code-behind whose constructor does nothing beyond loading the compiled XAML layout
 * through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Framework;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Views.RateMyApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RateMyAppPage : ContentView
    {
        public RateMyAppPage()
        {
            InitializeComponent();
        }
    }
}
