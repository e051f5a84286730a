/*
 * Code-behind for the compiled XAML parlay bet slip view; it only builds its components.
 */
using MELNOVIK.ViewModels.Sports;
using MELNOVIK.Views.Base;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetSlipParlayBetView : ContentView
    {
        public BetSlipParlayBetView()
        {
            InitializeComponent();
        }
    }
}
