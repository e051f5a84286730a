using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetSlipTeaserBetView : ContentView
    {
        public BetSlipTeaserBetView ()
		{
			// Must run first; it creates the named elements such as WinAmountEntry.
			InitializeComponent ();
		}

        /// <summary>
        /// Completed fires when the user confirms the risk entry, so focus moves on to the win
        /// amount.
        /// </summary>
        private void RiskAmountEntry_OnCompleted(object sender, EventArgs e)
        {
            this.WinAmountEntry.Focus();
        }
    }
}
