using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.AppsFlyer;
using MELNOVIK.Model;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Sports;
using MELNOVIK.Services;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Sports
{
    /// <summary>
    /// One created (still unsold) wager on the confirm page, with the bet slip bet it came from
    /// and, after the sale, whether it sold.
    /// </summary>
    public class ConfirmBetItem : ObservableObject
    {
        private bool _isSold;

        public ConfirmBetItem(VmUnsoldWager wager, VmBetBase bet)
        {
            Wager = wager ?? throw new ArgumentNullException(nameof(wager));
            Bet = bet ?? throw new ArgumentNullException(nameof(bet));
        }

        /// <summary>
        /// The wager as created by the server; the page shows it with UnsoldWagerView.
        /// </summary>
        public VmUnsoldWager Wager { get; }

        /// <summary>
        /// The bet slip bet the wager was created from; told of the sale's outcome.
        /// </summary>
        public VmBetBase Bet { get; }

        public bool IsSold
        {
            get => _isSold;
            private set => Set(() => IsSold, ref _isSold, value);
        }

        internal void OnSold(SellBetResp resp)
        {
            IsSold = true;
            Bet.OnBetSellSucceeded(resp);
        }

        /// <summary>
        /// An ApiFault2 is added to the wager's own errors, so the results page shows it with the
        /// wager.
        /// </summary>
        internal void OnSellFailed(object error)
        {
            IsSold = false;
            if (error is ApiFault2 fault)
            {
                if (Wager.Wager.Errors == null)
                    Wager.Wager.Errors = new List<ApiFault2>();
                Wager.Wager.Errors.Add(fault);
            }
            Bet.OnBetSellFailed(Wager.Wager);
        }
    }

    /// <summary>
    /// Confirm step of the sports bet slip: shows the wagers CreateBets made, places them all with
    /// one SellBets call (after the same location check CreateBets does), records each wager's
    /// outcome, updates the balance and moves on to the sell results page.
    /// </summary>
    public class VmConfirmBets : VmStgBase
    {
        private const string PlacingMessage = "Placing bets...";
        private const string LocationMessage = "Acquiring location...";

        private readonly NavigationService2 _nav;
        private readonly IApiServiceFactory _svcFactory;
        private readonly VmNotification _notify;
        private readonly InteractionService _interact;
        private readonly IGeoComplyService _geoComplyService;
        private readonly IEventTrackerService _eventTracker;

        private RelayCommand _sellBetsCommand;
        private RelayCommand _cancelCommand;
        private bool _isPlaced;

        public VmConfirmBets(List<ConfirmBetItem> items)
        {
            Items = items ?? throw new ArgumentNullException(nameof(items));

            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _geoComplyService = SimpleIoc.Default.GetInstance<IGeoComplyService>();
            _eventTracker = DependencyService.Get<IEventTrackerService>();
        }

        public IReadOnlyList<ConfirmBetItem> Items { get; }

        public RelayCommand SellBetsCommand
        {
            get { return _sellBetsCommand ?? (_sellBetsCommand = new RelayCommand(SellBetsCommandExecute, SellBetsCommandCanExecute)); }
        }

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandExecute, CancelCommandCanExecute)); }
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            SellBetsCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The soft back button does what Cancel does.
        /// </summary>
        public override void OnSoftBackButtonPressed()
        {
            if (CancelCommand.CanExecute(null))
                CancelCommand.Execute(null);
        }

        private bool SellBetsCommandCanExecute() => !IsBusy && !_isPlaced && Items.Count > 0;

        private bool CancelCommandCanExecute() => !IsBusy;

        /// <summary>
        /// Leaves the wagers unsold and goes back to the bet slip.
        /// </summary>
        private void CancelCommandExecute()
        {
            _nav.Pop();
        }

        private async void SellBetsCommandExecute()
        {
            try
            {
                // Same order as CreateBets: no request unless location permission is granted and
                // a valid location is held or has just been fetched.
                if (!await Helpers.CheckLocationServicePermissionsAndShowAlert())
                    return;

                if (!_geoComplyService.IsPlayerInValidLocation)
                {
                    AddBusy(LocationMessage);
                    var locationFetched = await _geoComplyService.FetchLocationForBetPlacement();
                    RemoveBusy(LocationMessage);

                    if (!locationFetched)
                        return;
                }

                AddBusy(PlacingMessage);

                var request = new SellBetsArgs
                {
                    Wagers = Items.Select(i => i.Wager.Wager).ToArray(),
                };
                var resp = await PerformSellBets(request);
                if (resp == null)
                    return;

                _isPlaced = true;
                SellBetsCommand.RaiseCanExecuteChanged();

                // Results come back one per wager, in request order.
                var sold = new List<SellBetResp>();
                var failed = new List<VmUnsoldWager>();
                var results = resp.SellResults ?? new AggregateOperationResp<SellBetResp>[0];
                for (var index = 0; index < Items.Count; index++)
                {
                    var item = Items[index];
                    var r = index < results.Length ? results[index] : null;
                    if (r != null && r.Error == null && r.Resp != null)
                    {
                        item.OnSold(r.Resp);
                        sold.Add(r.Resp);
                        _eventTracker?.BetSold(r.Resp.Wager.RiskAmount);
                    }
                    else
                    {
                        item.OnSellFailed(r?.Error ?? new Exception("No sell result was returned for this wager."));
                        failed.Add(item.Wager);
                    }
                }

                if (resp.Balance != null)
                    Messaging.Send(this, MessageType.BalanceUpdated, resp.Balance);

                // Navigating before removing the confirm page keeps it off the back stack, so OK
                // on the results page returns to the bet slip.
                await _nav.NavigateSellBetResults(new VmSellBetsResults(sold, failed));
                _nav.Remove(ViewKey.ConfirmBets);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy(PlacingMessage);
                RemoveBusy(LocationMessage);
            }
        }

        /// <summary>
        /// Performs the SellBets call, repeating it while the server reports a retryable location
        /// failure and the player chooses to retry with a freshly fetched location. Null means no
        /// wager was placed and the player has been told why.
        /// </summary>
        private async Task<SellBetsResp> PerformSellBets(SellBetsArgs request)
        {
            var service = _svcFactory.CreateMobileSportsService();
            SellBetsResp resp;
            bool retry;

            do
            {
                retry = false;

                resp = await service.SellBets(request);

                if (resp?.GCC_GeoLocationResponse?.IsValid == false)
                {
                    var messages = resp.GCC_GeoLocationResponse.ErrorMessages?.Select(x => x.Message);
                    var messageString = string.Join("\n\n", messages ?? Enumerable.Empty<string>());

                    if (!resp.GCC_GeoLocationResponse.IsRetry)
                    {
                        await _interact.DisplayAlert("We Cannot Place Your Bet", messageString, "Ok");
                        return null;
                    }

                    if (!await _interact.Confirm("We Cannot Place Your Bet", messageString, "Try again", "Cancel"))
                        return null;

                    AddBusy(LocationMessage);
                    var locationFetched = await _geoComplyService.FetchLocationForBetPlacement();
                    RemoveBusy(LocationMessage);

                    if (!locationFetched)
                        return null;

                    retry = true;
                }
            } while (retry);

            return resp;
        }
    }
}
