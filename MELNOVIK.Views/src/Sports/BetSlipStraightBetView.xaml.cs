namespace MELNOVIK.Views.Sports;

using ViewModels.Sports;

public partial class BetSlipStraightBetView
{
    public BetSlipStraightBetView()
    {
        // Builds the XAML tree, including StraightBetItemsStack, which the focus handler looks up
        // by child index.
        InitializeComponent();
    }

    /// <summary>
    /// Determines the next edit straight bet view from the current edit straight bet view that should get the focus.
    /// </summary>
    /// <param name="sender">The edit straight bet view raising the event.</param>
    /// <param name="e">The event args.</param>
    private void EditStraightBetView_OnFocusNextElementRequested(object sender,
        EventArgs e)
    {
        // Does nothing unless the view is bound to a VmBetSlip and the bet is in StraightBets.
        // Focus wraps from the last bet to the first. The child index is twice the bet index, so
        // bet 2 maps to child 4.
        if (!(BindingContext is VmBetSlip vmBetSlip)) return;

        // get the edit straight bet view raising the event
        if ((sender as EditStraightBetView)?.BindingContext is not VmStraightBet vmStraightBet) return;

        // determine the index of this straight bet
        var index = vmBetSlip.StraightBets.IndexOf(vmStraightBet);

        // no index?
        if (index < 0) return;

        // determine the next straight bet
        index = index + 1 < vmBetSlip.StraightBets.Count ? index + 1 : 0;

        // determine the index of the child of the stack layout containing the edit straight bet view
        index *= 2;

        // the child should be a StackLayout containing the edit straight bet view
        if (StraightBetItemsStack.Children[index] is not StackLayout stackLayout) return;

        // get the edit straight bet view
        var editStraightBetView = stackLayout.FindByName<EditStraightBetView>("EditStraightBetView");

        // focus the first element in the edit straight bet view
        editStraightBetView?.FocusFirstElement();
    }
}
