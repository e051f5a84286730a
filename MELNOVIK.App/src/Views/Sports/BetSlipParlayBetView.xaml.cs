using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    public partial class BetSlipParlayBetView : ContentView
    {
        /// <summary>
        /// Layout is built in code by InitializeComponent.
        /// </summary>
        public BetSlipParlayBetView()
        {
            // Must run first; it builds the child elements.
            InitializeComponent();
        }
    }
}
