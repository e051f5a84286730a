/*
 * Code-behind for the bet slip's straight-bet list: when one bet's editor asks for the next
 * element, it finds that bet's position in the slip view model and focuses the next editor in the
 * stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Views.Sports
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BetSlipStraightBetView : ContentView
	{
		public BetSlipStraightBetView()
		{
			InitializeComponent();
		}

		// Move focus to next bet, wrapping around to the first one after the last.
		private void EditStraightBetView_OnFocusNextElementRequested(object sender, EventArgs e)
		{
			if (BindingContext is VmBetSlip vm)
			{
				if (sender is EditStraightBetView v)
				{
					if (v.BindingContext is VmStraightBet bet)
					{
						var index = vm.StraightBets.IndexOf(bet);
						if (index >= 0)
						{
							// Bet k's StackLayout is read from child 2k of the stack. With three
							// bets, index 0 gives child 2, and index 2 wraps to 0, giving child 0.
							var nextIndex = (index + 1 < vm.StraightBets.Count ? index + 1 : 0) * 2;
							if (StraightBetItemsStack.Children[nextIndex] is StackLayout stackLayout)
							{
								if (stackLayout.FindByName("EditStraightBetView") is EditStraightBetView other)
								{
									other.FocusFirstElement();
								}
							}
						}
					}
				}
			}
		}
	}
}
