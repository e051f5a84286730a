/*
 * View model for the live inventory page that exposes selection-dependent colour strings, a
 * bet-invest command, live-game refresh overrides and a way to push its page.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using PELNEREN.Log;
using MELNOVIK.Models;
using MELNOVIK.Services;
using MELNOVIK.ServiceModels;
using EVROLIN.Model;
using SL.Service.API;
using SL.Service.Game;

using SL.VM.ViewModel;
using SL.ServiceClient.Game;

namespace MELNOVIK.ViewModels.Live
{
    public partial class LiveInventoryPageViewModel : LiveGameViewModelBase
    {
        #region bar1

        /// <summary>
        /// Returns a lighter hex colour (#303030) when IsSelected is true and a darker one
        /// otherwise.
        /// </summary>
        public string SelectionBackgroundColor
        {
            get
            {
                return IsSelected ? "#303030" : "#202020";
            }
        }

        /// <summary>
        /// Gives white text when selected and grey (#888888) when not.
        /// </summary>
        public string SelectionTextColor
        {
            get
            {
                return IsSelected ? "#ffffff" : "#888888";
            }
        }
        #endregion bar1






        #region live




        public LiveInventoryPageViewModel(bool a_isDownloadOnStart)
        {
        }


        /// <summary>
        /// The RelayCommand attribute generates a BetInvestCommand property that runs this async
        /// method, so bindings target the command.
        /// </summary>
        [RelayCommand]
        async Task BetInvest()
        {
        }


        #endregion live




        #region complementary


        protected override void RefreshAwardWithAmount()
        {
        }

        protected override void RefreshOutcomes()
        {
        }
        #endregion complementary


        #region save
        /// <summary>
        /// Asks App.UIService for a page of this view model type and returns its IPageLifetime.
        /// </summary>
        public override IPageLifetime PushPageViewModel()
        {
            return App.UIService.PushPageViewModel<LiveInventoryPageViewModel>(false);
        }
        #endregion


    }
}
