/*
 * Code-behind that builds a Xamarin.Forms content view from its XAML markup.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    public partial class BetSlipTeaserBetView : ContentView
    {
        public BetSlipTeaserBetView ()
		{
			InitializeComponent ();
		}
    }
}
