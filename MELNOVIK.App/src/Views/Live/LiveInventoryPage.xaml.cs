/*
 * Slides a bet slip panel up from the bottom of the page while the view model's bet slip has
 * items, and slides it away when the slip is empty. When the binding context is set, the page
 * subscribes to the bet slip's property changes, and each layout pass re-runs the show-or-hide
 * check. Tapping UnusedRegion clears the slip. CleanupPage detaches these handlers and drops the
 * binding context.
 */
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {
        public LiveInventoryPage()
        {
            InitializeComponent();

            BindingContextChanged += Page_BindingContextChanged;
            LayoutChanged += Page_LayoutChanged;

            UnusedRegion.Tapped += UnusedRegion_Tapped;
        }

        public void CleanupPage()
        {
            BindingContextChanged -= Page_BindingContextChanged;
            LayoutChanged -= Page_LayoutChanged;

            UnusedRegion.Tapped -= UnusedRegion_Tapped;

            // Removing these view model subscriptions stops the view model's events from keeping a
            // reference to this page.
            if (BindingContext is VmLiveInventory vm)
            {
                vm.AfterGamesLoaded -= Vm_AfterGamesLoaded;
                vm.BetSlip.PropertyChanged -= BetSlip_PropertyChanged;
            }

            BindingContext = null;
        }

        void Page_BindingContextChanged(object sender, EventArgs e)
        {
            if (BindingContext is VmLiveInventory vm)
            {
                vm.AfterGamesLoaded += Vm_AfterGamesLoaded;
                vm.BetSlip.PropertyChanged += BetSlip_PropertyChanged;
            }
        }

        void Page_LayoutChanged(object sender, EventArgs e)
        {
            // Parks the slip below the visible area by its own height, so a non-empty slip
            // animates up from there; e.g. Height 300 sets TranslationY 300, then slides to 0.
            BetSlip.TranslationY = BetSlip.Height;
            ShowOrHideBetSlip();
        }

        void UnusedRegion_Tapped(object sender, EventArgs e)
        {
            if (BindingContext is VmLiveInventory vm)
                vm.BetSlip.Clear();
        }

        void BetSlip_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of IsEmpty can flip the visibility, so other property changes are
            // ignored.
            if (e.PropertyName == "IsEmpty")
                ShowOrHideBetSlip();
        }

        void Vm_AfterGamesLoaded(object sender, EventArgs e)
        {

        }

        async void ShowOrHideBetSlip()
        {
            if (BindingContext is VmLiveInventory vm)
            {
                if (vm.BetSlip.IsEmpty)
                {
                    // The overlay stays visible until the slide-down finishes, and on show it
                    // appears before the slide-up starts.
                    await BetSlip.TranslateTo(0, BetSlip.Height, 250, Easing.CubicIn);
                    BetSlipOverlay.IsVisible = false;
                }
                else
                {
                    BetSlipOverlay.IsVisible = true;
                    await BetSlip.TranslateTo(0, 0, 250, Easing.CubicIn);
                }
            }
        }
    }
}
