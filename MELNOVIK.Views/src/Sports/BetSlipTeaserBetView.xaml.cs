/*
 * Connects a teaser bet view model to its view. When a BetSlipTeaserBetViewModel becomes the
 * binding context, the view subscribes to the notify-message event of the object held by its
 * LastMessageText and copies each message to the clipboard. Completing the risk amount entry
 * switches to editing the win amount when only the risk side was edited. On unload the view
 * removes its own handlers and the message subscription, then clears LastMessageText.
 */
using MELNOVIK.Models;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.MGLiveModels.Common;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Views.Sports;

public partial class BetSlipTeaserBetView : ContentView
{
    public BetSlipTeaserBetView()
    {
        InitializeComponent();
        BindingContextChanged += OnBindingContextChanged;

        // Automatically clean up subscriptions when the view is unloaded
        Unloaded += OnUnloaded;
    }

    private void OnBindingContextChanged(object sender, EventArgs ev)
    {
        if (BindingContext is not BetSlipTeaserBetViewModel viewModel)
        {
            return;
        }


        // Subscribes only if LastMessageText still has a target; with no target, messages from
        // this context never reach the clipboard.
        if (viewModel.LastMessageText.TryGetTarget(out var messageText))
        {
            messageText.OnNotifyMessage += OnNotifyMessage;
        }
    }

    private void OnDetachBase(object sender, NotifyMessageArgs ev)
    {
        if (BindingContext is BetSlipTeaserBetViewModel viewModel)
        {
            if (viewModel.LastMessageText.TryGetTarget(out var messageText))
            {
                messageText.OnNotifyMessage -= OnNotifyMessage;
                viewModel.LastMessageText.SetTarget(null);
            }
        }
    }

    private void OnNotifyMessage(object sender, NotifyMessageArgs ev)
    {
        // A null message writes an empty string, so the clipboard text is replaced rather than
        // kept.
        if (ev.Message == null)
        {
            Clipboard.SetTextAsync(string.Empty);
        }
        else
        {
            Clipboard.SetTextAsync(ev.Message);
        }
    }
    
    void RiskAmountEntry_OnCompleted(object? sender, EventArgs e)
    {
        if (BindingContext is not BetSlipTeaserBetViewModel viewModel)
        {
            return;
        }

        var teaserBet = viewModel.TeaserBet;
        if (teaserBet != null)
        {
            // Acts only when the risk amount was edited and the win amount was not. The nullable
            // flags count only when they are exactly true, so a null flag is treated like false.
            if (teaserBet.RiskAmountEditUpdated == true && teaserBet.WinAmountEditUpdated != true)
            {
                teaserBet.EditWinAmount();
                
                WinAmountEntry.Focus();
            }
        }
    }
    
    private void OnUnloaded(object sender, EventArgs e)
    {
        CleanupSubscriptions();
    }

    private void CleanupSubscriptions()
    {
        // These handlers are removed first, so they are detached even when the binding context is
        // not a teaser view model.
        BindingContextChanged -= OnBindingContextChanged;
        Unloaded -= OnUnloaded;
        
        if (BindingContext is not BetSlipTeaserBetViewModel viewModel)
        {
            return;
        }

        if (viewModel.LastMessageText.TryGetTarget(out var messageText))
        {
            messageText.OnNotifyMessage -= OnNotifyMessage;        
        }

        // Clears the target and then the reference itself, so the view model no longer holds the
        // message object.
        viewModel.LastMessageText.SetTarget(null);
        viewModel.LastMessageText = null;
    }
}
