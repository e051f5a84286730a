/*
 * Lists the available cards. Refresh fetches them from the mobile sports service into Cards, and
 * choosing a card builds a VmCard, starts its load and navigates to it. Both commands are disabled
 * while the view is busy, and OnIsBusyChanged re-queries them when that changes.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Sports;
using MELNOVIK.Services;
using System;
using System.Collections.Generic;

namespace MELNOVIK.ViewModels.Cards
{
    public class VmCardList : VmStgBase
    {
        readonly VmMain _main;
        readonly NavigationService2 _nav;
        readonly IApiServiceFactory _svcFactory;
        readonly VmNotification _notify;

        IList<Card> _cards;
        bool _isRefreshing;

        public VmCardList()
        {
            _main = SimpleIoc.Default.GetInstance<MELNOVIK.ViewModels.VmMain>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
        }

        /// <summary>
        /// The setter compares by reference. It also notifies IsEmpty, which is derived from Cards.
        /// </summary>
        public IList<Card> Cards
        {
            get { return _cards; }
            private set
            {
                if (_cards == value)
                    return;
                _cards = value;
                RaisePropertyChanged(nameof(Cards));

                RaisePropertyChanged(() => IsEmpty);
            }
        }

        /// <summary>
        /// A null list is not empty, so nothing reports empty before the first successful refresh.
        /// </summary>
        public bool IsEmpty => Cards != null && Cards.Count == 0;

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            private set
            {
                if (_isRefreshing != value)
                {
                    _isRefreshing = value;
                    RaisePropertyChanged(nameof(IsRefreshing));
                }
            }
        }

        /// <summary>
        /// Each read creates a new command that shows the main menu.
        /// </summary>
        public RelayCommand MenuCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    _main.IsMenuVisible = true;
                });
            }
        }

        RelayCommand<Card> _selectCardCommand;
        public RelayCommand<Card> SelectCardCommand
        {
            get
            {
                return _selectCardCommand ?? (_selectCardCommand = new RelayCommand<Card>(SelectCardCommandExecute, (Card card) => !IsBusy));
            }
        }

        /// <summary>
        /// LoadCard is not awaited, so navigation proceeds while the card shows its own
        /// "Loading..." state. LoadCard handles its own exceptions, so this catch sees only
        /// construction and navigation failures.
        /// </summary>
        async void SelectCardCommandExecute(Card card)
        {
            AddBusy("Loading card...");
            try
            {
                var vm = new VmCard(card.CardId, card.Description, card.CardDefName);
                vm.LoadCard();

                await _nav.NavigateCard(vm);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Loading card...");
            }
        }

        RelayCommand _refreshCommand;

        public RelayCommand RefreshCommand => _refreshCommand ?? (_refreshCommand = new RelayCommand(Refresh, () => !IsBusy));

        /// <summary>
        /// IsRefreshing runs alongside the busy message and is cleared in the finally block. A
        /// failed call stops the indicator and leaves the previous Cards in place.
        /// </summary>
        internal async void Refresh()
        {
            AddBusy("Refreshing...");
            IsRefreshing = true;

            try
            {
                var svc = _svcFactory.CreateMobileSportsService();
                var resp = await svc.ListCards();

                Cards = resp.Cards;
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Refreshing...");
                IsRefreshing = false;
            }
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            RefreshCommand.RaiseCanExecuteChanged();
            SelectCardCommand.RaiseCanExecuteChanged();
        }
    }
}
