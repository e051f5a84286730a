/*
 * Code-behind for a MAUI content view whose XAML is compiled at build time and has no logic beyond
 * loading that markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;


namespace MELNOVIK.Views.Sports
{
    /// <summary>
    /// Interaction logic for BetSlipParlayBetView.xaml
    /// </summary>
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class BetSlipParlayBetView : ContentView
    {
        #region constructor

        public BetSlipParlayBetView()
        {
            // Without this generated call, the view's XAML-defined controls are never created.
            InitializeComponent();
        }

        #endregion
    }
}
