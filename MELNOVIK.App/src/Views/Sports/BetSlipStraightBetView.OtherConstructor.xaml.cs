/*
 * Code-behind for the compiled XAML straight bet slip view, holding an empty handler for an edit
 * view's request to move focus onward.
 */
using System;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetSlipStraightBetView : ContentView
    {
        public BetSlipStraightBetView()
        {
            InitializeComponent();
        }

        void EditStraightBetView_OnFocusNextElementRequested(object sender, EventArgs e)
        {
        }
    }
}
