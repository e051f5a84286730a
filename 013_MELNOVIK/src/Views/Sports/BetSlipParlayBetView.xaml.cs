using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetSlipParlayBetView : ContentView
    {
        /// <summary>
        /// Layout comes from the paired XAML, compiled ahead of time by XamlCompilation.
        /// </summary>
        public BetSlipParlayBetView()
        {
            // Must run first; it builds the child elements from the XAML.
            InitializeComponent();
        }
    }
}
