/*
 * Drives the live inventory screen around its map. The constructor records the previous page,
 * marks this page as current, loads the XAML, hands the map to the view model and follows the bet
 * slip's visibility. On layout changes the overlaid controls go to the map's Xpb call, and the
 * operator information control takes its sizes from the map. CleanupPage detaches the bet slip
 * handler. After games load, the page opens a game pattern, a requested game or the first game.
 */
using MELNOVIK.Constants;
using MELNOVIK.Model;
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Live;
using PELNEREN.MVVM.Mobile;
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveInventoryPage : BaseContentPage, ViewModels.IPageLifetime
    {
        public LiveInventoryPage()
        {
            // The previous page is read before ChangeCurrentPage overwrites it, and -1 is used
            // when there is no navigation page.
            int prevPage = App.NavigationPage == null
                ? -1
                : App.NavigationPage.GetCurrentPage();
            App.NavigationPage?.ChangeCurrentPage((int)PageName.LiveInventory);

            this.InitializeComponent();

            // Whenever BindingContext is replaced, this handler points the new view model at this
            // page's map.
            BindingContextChanged += Page_BindingContextChanged;

            // subscribe to BetSlip property change method to show unused region when betslip visibility is changed
            if (this.BetSlip != null)
                this.BetSlip.PropertyChanged += BetSlip_PropertyChanged;
            else
                this.UnusedRegion.IsVisible = false;

            // Forces a layout pass at the current Width and Height unless the previous page was
            // PageName.None.
            if (prevPage != (int)PageName.None)
                Layout(new Rectangle(0, 0, Width, Height));

            // The callback is static, so each new page replaces it, and a map style change reloads
            // the theme of the map on the page built last.
            ViewModels.App.MapStyleChanged = () =>
            {
                LiveInventoryMap.LoadTheme();
            };

            // BindingContext must already be a VmLiveInventory here; the auto-save is loaded only
            // when the user has none.
            if (ViewModels.App.Instance.User.AutoSave == null)
            {
                (BindingContext as VmLiveInventory).LoadAutoSave();
            }
        }

        public void CleanupPage()
        {
            // Runs the binding-context handler again so the view model once more holds this page's
            // map.
            Page_BindingContextChanged(null, null);

            if (this.BetSlip != null)
                this.BetSlip.PropertyChanged -= BetSlip_PropertyChanged;
        }

        private void Page_BindingContextChanged(object sender, EventArgs e)
        {
            var vm = BindingContext as VmLiveInventory;

            if (vm != null)
            {
                vm.LiveInventoryMap = this.LiveInventoryMap;
            }
        }

        private void Page_LayoutChanged(object sender, System.EventArgs e)
        {
            // Passes the map every overlaid control; the returned value is discarded.
            _ = this.LiveInventoryMap.Xpb(
                this.BetSlip,
                this.Menu,
                this.UnusedRegion,
                this.EventListView,
                this.AutoSave ?? null,
                this.OperatorLogo,
                this.MapStyleSwitch,
                this.HomeButton,
                this.HideBetSlipButton
                );

            // Both sizes follow the map's ButtonMedium, so the operator information buttons match
            // the map's medium buttons.
            this.OperatorInformation.RowHeight = this.LiveInventoryMap.ButtonMedium;
            this.OperatorInformation.ButtonSize = this.LiveInventoryMap.ButtonMedium;
        }

        private void UnusedRegion_Tapped(object sender, EventArgs e)
        {
            UnusedRegion.IsVisible = false;
        }

        private void BetSlip_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The unused region is shown exactly while the bet slip is hidden; changes to any
            // other property are ignored.
            if (e.PropertyName == "IsVisible")
                UnusedRegion.IsVisible = BetSlip.IsVisible == false;
        }

        private void Vm_AfterGamesLoaded(object sender, EventArgs e)
        {
            var vm = BindingContext as VmLiveInventory;
            if (vm != null)
            {
                // The handler unsubscribes before any early return, so it runs at most once for
                // each subscription.
                vm.AfterGamesLoaded -= Vm_AfterGamesLoaded;
                if (vm.IsNotLiveInventoryPage)
                    return;

                // A game pattern id above zero takes priority; -2 is used when no such parameter
                // was passed.
                var gamePatternId = Navigator.GetParameter(NavParam.GamePatternId, -2);
                if (gamePatternId > 0)
                {
                    vm.TryNavigateToGamePattern(gamePatternId);
                }
                else
                {
                    // Otherwise it looks for the game whose id equals the GameId parameter, which
                    // defaults to 0.
                    var game = vm.Games
                        .FirstOrDefault(x => x.GameId == Navigator.GetParameter(NavParam.GameId, 0));
                    if (game != null)
                        vm?.NavigateToGame(game);
                    else
                    {
                        // If we came from web page, open first game so that it's not stuck on the overview map loading
                        var firstGame = vm.Games.FirstOrDefault();
                        if (firstGame != null)
                        {
                            vm.NavigateToGame(firstGame);
                        }
                    }
                }
            }
        }

        private void ShowOrHideBetSlip()
        {
            var vm = BindingContext as VmLiveInventory;
            if (vm != null)
            {
                // isPickRoll holds only for the two listed sports when the pick-roll model asks
                // for the bet slip; the toggle then runs, and it also runs whenever the bet slip
                // is hidden.
                var isPickRoll = ((App.Instance.Global.SportName == SportName.TV5JapanesePametinggawRoll
                    || App.Instance.Global.SportName == SportName.PuertoRicoPicktwoMidday)
                    && vm.PickRoll.ShowBetSlip == true);
                // hide betslip when in picktwo picktoll sport
                if (vm.BetSlip.BetSlipVisible == false || isPickRoll)
                    vm.PAGEDO_TOGGLE_BETSLIP();
            }
        }
    }
}
