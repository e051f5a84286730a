/*
 * Code-behind for the compiled XAML teaser bet slip view, with an empty handler for completing the
 * risk amount entry.
 */
using System;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetSlipTeaserBetView : ContentView
    {
        public BetSlipTeaserBetView()
        {
            InitializeComponent();
        }

        void RiskAmountEntry_OnCompleted(object sender, EventArgs e)
        {
        }
    }
}
