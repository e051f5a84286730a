/*
 * Code-behind for a ContentPage that adds no behaviour of its own: the constructor only loads the
 * XAML-compiled layout through InitializeComponent.
 */
using Xamarin.Forms;
using MELNOVIK.ViewModels;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Racing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RacingPage : ContentPage
    {

        public RacingPage()
        {
            InitializeComponent();
        }
    }
}
