/*
 * Keeps an ordered list of sports selections for the bet slip, plus a key index of them. From that
 * list it asks the mobile sports service to generate straight, parlay or round-robin, and teaser
 * bet view models. Adding or removing a selection only marks the slip dirty; the service is called
 * when Refresh runs, or when a single bet asks to be regenerated or to accept changed lines.
 * Placing bets first checks location permission and geolocation, then creates the wagers, retrying
 * while the user agrees, and opens a confirmation page. Line-change errors in any response, and
 * every selection added or removed, are broadcast through Messaging. Commands are disabled while
 * the slip is busy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
using MELNOVIK.MVVM;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.ServiceModel.GeoComply;
using MELNOVIK.ServiceModel.Sports;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Sports
{
    /// <summary>
    /// Busy state (AddBusy, RemoveBusy, IsBusy) comes from VmStgBase. Every service call below adds
    /// a busy message before it starts and removes it in a finally block, so the message is cleared
    /// even when the call throws.
    /// </summary>
    public class VmBetSlip : VmStgBase
    {
        private const string Tag = "Sports.VmStgBase";
        private readonly ILogger _logger;
        private readonly VmNotification _notify;
        private readonly InteractionService _interact;
        private readonly IApiServiceFactory _svcFactory;
        private readonly NavigationService2 _nav;
        private readonly SettingsService _settings;
        private readonly VmMain _main;
        private readonly IGeoComplyService _geoComplyService;
        /// <summary>
        /// Assigned only through the ParlayBet property setter, so event subscriptions always
        /// follow the current instance.
        /// </summary>
        private VmParlayBet _parlayBet;
        /// <summary>
        /// Assigned only through the TeaserBet property setter, for the same reason as _parlayBet.
        /// </summary>
        private VmTeaserBet _teaserBet;
        private RelayCommand _clearCommand;
        private RelayCommand _selectAllStraightBetsCommand;
        private RelayCommand _createAllStraightBetsCommand;
        /// <summary>
        /// Set by AddSelection and RemoveSelection and cleared by a successful Refresh or by
        /// ClearBetSlip; Refresh(true) returns at once while it is false.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Passed to every bet view model built here; null while logged out, because OnLoggedOut
        /// clears it and the constructor only sets it when a player is logged in.
        /// </summary>
        private Currency _currency;

        /// <summary>
        /// Order matters: a selection's position is what the service receives as SelectionIndex and
        /// in TeaserDetails, and generated straight bets are paired with selections by position.
        /// </summary>
        internal readonly Collection<Selection> Selections = new Collection<Selection>();
        /// <summary>
        /// Mirrors Selections by key. Every add, replace and remove below updates both, and lookups
        /// such as _selectionsByKey[key] throw if the two ever disagree.
        /// </summary>
        private readonly Dictionary<SelectionKey, Selection> _selectionsByKey = new Dictionary<SelectionKey, Selection>();

        /// <summary>
        /// Services are resolved from the SimpleIoc container, so each one must be registered
        /// before the first bet slip is built.
        /// </summary>
        public VmBetSlip(VmNotification notify)
        {
            _logger = SimpleIoc.Default.GetInstance<ILogger>();

            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();

            _notify = notify;
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _geoComplyService = SimpleIoc.Default.GetInstance<IGeoComplyService>();
            StraightBets = new SmartCollection<VmStraightBet>();
            // Any add, remove, replace or reset of StraightBets re-queries whether Clear and
            // Create All can run.
            StraightBets.CollectionChanged += StraightBets_CollectionChanged;

            Messaging.Subscribe<LoginResp>(this, MessageType.LoggedIn, OnLoggedIn);
            Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
            Messaging.Subscribe(this, MessageType.DefaultBetAmountsUpdated, OnDefaultBetAmountsUpdated);

            // When nobody is logged in yet, _currency stays null until the LoggedIn message
            // delivers one.
            if (_main.IsLoggedIn)
            {
                _currency = _main.PlayerCurrency;
            }
        }

        public SmartCollection<VmStraightBet> StraightBets { get; }

        /// <summary>
        /// Fires for any change to the collection, including the single Reset that Refresh
        /// performs.
        /// </summary>
        private void StraightBets_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ClearCommand.RaiseCanExecuteChanged();
            CreateAllStraightBetsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Must be paired with RemoveStraightBetEventHandlers whenever a straight bet leaves
        /// StraightBets. Otherwise a discarded bet would still send remove, regenerate and create
        /// requests to this slip.
        /// </summary>
        private void AddStraightBetEventHandlers(VmStraightBet straightBet)
        {
            straightBet.PropertyChanged += StraightBet_PropertyChanged;
            straightBet.RegenerateRequested += StraightBet_RegenerateRequested;
            straightBet.AcceptLineChangesRequested += StraightBet_AcceptLineChangesRequested;
            straightBet.RemoveRequested += StraightBet_RemoveRequested;
            straightBet.CreateBetRequested += Bet_CreateBetRequested;
            straightBet.Detail.PropertyChanged += StraightDetail_PropertyChanged;
        }

        private void RemoveStraightBetEventHandlers(VmStraightBet straightBet)
        {
            straightBet.PropertyChanged -= StraightBet_PropertyChanged;
            straightBet.RegenerateRequested -= StraightBet_RegenerateRequested;
            straightBet.AcceptLineChangesRequested -= StraightBet_AcceptLineChangesRequested;
            straightBet.RemoveRequested -= StraightBet_RemoveRequested;
            straightBet.CreateBetRequested -= Bet_CreateBetRequested;
            straightBet.Detail.PropertyChanged -= StraightDetail_PropertyChanged;
        }

        /// <summary>
        /// The setter moves the three event subscriptions from the old parlay to the new one, so
        /// only the current parlay can ask for regeneration, line acceptance or creation.
        /// </summary>
        public VmParlayBet ParlayBet
        {
            get { return _parlayBet; }
            private set
            {
                // Assigning the same instance, or null when it is already null, raises no change
                // event and leaves subscriptions untouched.
                if (_parlayBet != value)
                {
                    if (_parlayBet != null)
                    {
                        _parlayBet.RegenerateRequested -= ParlayBet_RegenerateRequested;
                        _parlayBet.AcceptLineChangesRequested -= ParlayBet_AcceptLineChangesRequested;
                        _parlayBet.CreateBetRequested -= Bet_CreateBetRequested;
                    }

                    _parlayBet = value;
                    RaisePropertyChanged(nameof(ParlayBet));

                    if (_parlayBet != null)
                    {
                        _parlayBet.RegenerateRequested += ParlayBet_RegenerateRequested;
                        _parlayBet.AcceptLineChangesRequested += ParlayBet_AcceptLineChangesRequested;
                        _parlayBet.CreateBetRequested += Bet_CreateBetRequested;
                    }
                }
            }
        }

        /// <summary>
        /// Works like ParlayBet: the setter moves the three subscriptions from the old teaser to
        /// the new one.
        /// </summary>
        public VmTeaserBet TeaserBet
        {
            get { return _teaserBet; }
            private set
            {
                if (_teaserBet != value)
                {
                    if (_teaserBet != null)
                    {
                        _teaserBet.RegenerateRequested -= TeaserBet_RegenerateRequested;
                        _teaserBet.AcceptLineChangesRequested -= TeaserBet_AcceptLineChangesRequested;
                        _teaserBet.CreateBetRequested -= Bet_CreateBetRequested;
                    }

                    _teaserBet = value;
                    RaisePropertyChanged(nameof(TeaserBet));

                    if (_teaserBet != null)
                    {
                        _teaserBet.RegenerateRequested += TeaserBet_RegenerateRequested;
                        _teaserBet.AcceptLineChangesRequested += TeaserBet_AcceptLineChangesRequested;
                        _teaserBet.CreateBetRequested += Bet_CreateBetRequested;
                    }
                }
            }
        }

        /// <summary>
        /// Counts selections, not generated bets. Two selections can produce two straights, a
        /// parlay and a teaser, and the count is still 2.
        /// </summary>
        public int CartCount => Selections.Count;

        public bool IsEmpty => !Selections.Any();

        public ICommand MenuCommand => _main.MenuCommand;

        /// <summary>
        /// Created lazily on first access and then reused, so RaiseCanExecuteChanged always reaches
        /// the instance the view is bound to.
        /// </summary>
        public RelayCommand ClearCommand => _clearCommand ?? (_clearCommand = new RelayCommand(ClearCommandExecute, ClearCommandCanExecute));

        private bool ClearCommandCanExecute() => !IsBusy && Selections.Count > 0;

        private void ClearCommandExecute()
        {
            // Re-checked here so a call made while busy does nothing, whatever state CanExecute
            // last reported.
            if (IsBusy)
                return;
            ClearBetSlip();
        }

        public RelayCommand SelectAllStraightBetsCommand => _selectAllStraightBetsCommand ?? (_selectAllStraightBetsCommand = new RelayCommand(SelectAllStraightBetsCommandExecute, SelectAllStraightBetsCommandCanExecute));

        /// <summary>
        /// True when at least one unsold straight bet is still unselected.
        /// </summary>
        private bool SelectAllStraightBetsCommandCanExecute() => StraightBets.Any(b => !b.IsSold && !b.Detail.IsSelected);

        private void SelectAllStraightBetsCommandExecute()
        {
            // Sold bets are skipped; setting IsSelected on each remaining detail fires
            // StraightDetail_PropertyChanged, which refreshes both bulk commands.
            foreach (var vmStraightBet in StraightBets)
            {
                if (!vmStraightBet.IsSold
                 && !vmStraightBet.Detail.IsSelected)
                {
                    vmStraightBet.Detail.IsSelected = true;
                }
            }
        }

        public RelayCommand CreateAllStraightBetsCommand => _createAllStraightBetsCommand ?? (_createAllStraightBetsCommand = new RelayCommand(CreateAllStraightBetsCommandExecute, CreateAllStraightBetsCommandCanExecute));

        /// <summary>
        /// Enabled only when something is selected and every selected unsold bet can be sold.
        /// </summary>
        private bool CreateAllStraightBetsCommandCanExecute()
        {
            if (IsBusy)
                return false;

            var count = 0;
            var countSellable = 0;
            foreach (var vmStraightBet in StraightBets)
            {
                if (!vmStraightBet.IsSold
                 && vmStraightBet.Detail.IsSelected)
                {
                    count++;

                    if (vmStraightBet.CanSell)
                    {
                        countSellable++;
                    }
                }
            }

            // With three selected unsold bets of which two have CanSell, count is 3 and
            // countSellable is 2, so the command stays disabled.
            return count > 0 && countSellable == count;
        }

        private void CreateAllStraightBetsCommandExecute()
        {
            if (IsBusy)
                return;

            // Copies the matching bets into a new list so the request is built from a fixed set,
            // even if StraightBets changes while bets are being created.
            CreateBets(new List<VmBetBase>(StraightBets.Where(b => b.Detail.IsSelected && !b.IsSold)));
        }

        /// <summary>
        /// Rebuilds every generated bet from the current selections in a single service call.
        /// onlyIfDirty lets callers skip the call when nothing was added or removed since the last
        /// successful refresh.
        /// </summary>
        internal async Task Refresh(bool onlyIfDirty)
        {
            if (onlyIfDirty && !_isDirty)
                return;

            // An empty slip needs no service call: handlers are detached and all generated bets
            // are dropped.
            if (Selections.Count == 0)
            {
                foreach (var item in StraightBets)
                {
                    RemoveStraightBetEventHandlers(item);
                }
                StraightBets.Clear();

                ParlayBet = null;

                TeaserBet = null;

                return;
            }

            // The same busy text is used by every regeneration path in this class.
            AddBusy("Updating bet slip...");
            try
            {
                var req = new GeneratePotentialBetsArgs
                {
                    GenStraight = true,
                    Selections = Selections.ToList(),
                };

                // A parlay needs at least two selections, and every selection is offered to it as
                // selected with no points bought.
                if (Selections.Count > 1)
                {
                    req.GenParlay = true;

                    req.ParlayOptions = new List<GenerateParlayOption>();
                    for (var i = 0; i < Selections.Count; ++i)
                    {
                        req.ParlayOptions.Add(new GenerateParlayOption
                        {
                            SelectionIndex = i,
                            IsSelected = true,
                            PointsPurch = 0,
                        });
                    }

                    // Round robins are requested only from three selections upward.
                    if (Selections.Count > 2)
                    {
                        req.GenRobin = true;

                        req.Combos = 0;  // all combos
                        // Sets bit i-2 for each combo size i from 2 to one below the selection
                        // count, the same bit layout CreateBets uses for a chosen ComboSize. For 4
                        // selections this gives 1 + 2 = 3; for 5 it gives 1 + 2 + 4 = 7.
                        for (var i = 2; i < Selections.Count; ++i)
                        {
                            req.Combos += 1 << i - 2;
                        }
                    }

                    // A teaser needs at least two teasable selections. TeaserDetails lists their
                    // positions joined by commas: with teasable selections at 0 and 2 out of
                    // three, it is "0,2".
                    if (Selections.Count(s => s.IsTeasable) > 1)
                    {
                        var teaserDetailSelections = new List<string>();
                        for (var i = 0; i < Selections.Count; ++i)
                        {
                            if (Selections[i].IsTeasable)
                            {
                                teaserDetailSelections.Add(i.ToString());
                            }
                        }

                        req.GenTeaser = true;
                        req.TeaserDetails = string.Join(",", teaserDetailSelections);
                    }
                }

                var resp = await _svcFactory.CreateMobileSportsService().GeneratePotentialBets(req);
                // Runs before the view models are rebuilt so GameChanged messages go out even for
                // bets that will show line errors.
                CheckForLineChanges(resp);

                // The old straight bets are detached before Reset replaces them.
                foreach (var item in StraightBets)
                {
                    RemoveStraightBetEventHandlers(item);
                }

                var selectionIndex = 0;
                // Straight bets are paired with selections by position, so the response must list
                // them in the same order as Selections and no more of them; one extra would index
                // past the end of Selections.
                StraightBets.Reset(resp.PotentialBets.StraightBets.Select(b =>
                {
                    var vm = new VmStraightBet(b, Selections[selectionIndex++], _currency);
                    AddStraightBetEventHandlers(vm);
                    return vm;
                }));

                // The parlay is only kept when one was both requested and returned; otherwise any
                // previous parlay is dropped, since the selections it was built from may have
                // changed.
                if (req.GenParlay && (resp.PotentialBets.ParlayBet != null))
                {
                    ParlayBet = new VmParlayBet(resp.PotentialBets.ParlayBet, _currency, 0);
                }
                else
                {
                    ParlayBet = null;
                }
                
                // Same rule as the parlay: a teaser that was not requested, or not returned,
                // clears the old one.
                if (req.GenTeaser && (resp.PotentialBets.TeaserBet != null))
                {
                    TeaserBet = new VmTeaserBet(resp.PotentialBets.TeaserBet, _currency);
                    await Task.Delay(10); // give time for UI to bind properties, since we modify the tiered views by the selected team
                    TeaserBet.InitializeNewBet();
                }
                else
                {
                    TeaserBet = null;
                }

                // Only reached when the whole rebuild succeeded, so a failed call leaves the slip
                // dirty and the next Refresh(true) tries again.
                _isDirty = false;
            }
            catch (Exception ex)
            {
                // Failures are reported through the notification view model rather than thrown,
                // because callers such as StraightBet_RemoveRequested await this from async void
                // handlers.
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Updating bet slip...");
            }
        }

        /// <summary>
        /// Returns false only when a new selection would exceed the configured maximum. A selection
        /// whose key is already on the slip replaces the old one at the same position, without
        /// changing the count or sending a message.
        /// </summary>
        internal bool AddSelection(Selection sel)
        {
            var key = SelectionKey.FromSelection(sel);
            if (_selectionsByKey.TryGetValue(key, out var existing))
            {
                Selections[Selections.IndexOf(existing)] = sel;
                _selectionsByKey[key] = sel;
            }
            else
            {
                // The limit is read from configuration on every call, defaulting to 10; with 10
                // selections already held, the 11th is refused with an alert.
                if (Selections.Count >= _settings.ConfigStore.GetValue("MobileService.App.SportsBetSlipMaxSelections", 10))
                {
                    _interact.DisplayAlert("Bet Slip Full", "You have reached the maximum allowed selections in your bet slip.", "OK");
                    return false;
                }

                Selections.Add(sel);
                _selectionsByKey[key] = sel;

                RaisePropertyChanged(() => IsEmpty);
                RaisePropertyChanged(() => CartCount);
                ClearCommand.RaiseCanExecuteChanged();

                // because .Reset() clears the entire site cart, we send a message that a Selection was added to this app's cart
                Messaging.Send(this, MessageType.SelectionAdded, key);
            }

            // do not update the cart immediately to avoid excessive service calls; 
            // cart will be updated when the bet slip is displayed
            _isDirty = true;
            // Both the replace path and the add path reach here with the slip marked dirty.
            return true;
        }

        /// <summary>
        /// A key that is not on the slip is ignored: nothing changes and no message is sent.
        /// </summary>
        internal void RemoveSelection(SelectionKey key)
        {
            if (_selectionsByKey.TryGetValue(key, out var existing))
            {
                Selections.Remove(existing);
                _selectionsByKey.Remove(key);
                _isDirty = true;
                RaisePropertyChanged(() => CartCount);
                RaisePropertyChanged(() => IsEmpty);
                ClearCommand.RaiseCanExecuteChanged();
                // because .Remove() removes a selection from the entire site cart, we send a message that a Selection was removed to this app's cart
                Messaging.Send(this, MessageType.SelectionRemoved, key);
            }
        }

        /// <summary>
        /// Scans the list and builds each key from GameId and Play, instead of looking up
        /// _selectionsByKey.
        /// </summary>
        internal bool IsOnBetSlip(SelectionKey key) => Selections.Any(a => key.Equals(new SelectionKey(a.GameId, a.Play)));

        /// <summary>
        /// ClearCommand and CreateAllStraightBetsCommand both read IsBusy in CanExecute, so they
        /// must be re-queried whenever it flips.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            ClearCommand.RaiseCanExecuteChanged();
            CreateAllStraightBetsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only the currency is taken from the login response; bets already generated keep the
        /// currency they were built with until the slip is refreshed.
        /// </summary>
        private void OnLoggedIn(object sender, LoginResp args)
        {
            _currency = args.Currency;
        }

        /// <summary>
        /// ClearBetSlip runs first, so the SelectionRemoved messages and the page pop happen before
        /// the currency is dropped.
        /// </summary>
        private void OnLoggedOut(object sender)
        {
            ClearBetSlip();
            _currency = null;
        }

        /// <summary>
        /// Passes the new default amounts to every generated bet, whether straight, parlay or
        /// teaser; a missing parlay or teaser is skipped.
        /// </summary>
        private void OnDefaultBetAmountsUpdated(object sender)
        {
            if (StraightBets != null)
            {
                foreach (var vmStraightBet in StraightBets)
                {
                    vmStraightBet.OnDefaultBetAmountsUpdated();
                }
            }

            ParlayBet?.OnDefaultBetAmountsUpdated();
            TeaserBet?.OnDefaultBetAmountsUpdated();
        }

        /// <summary>
        /// Regenerates one straight bet from its selection alone and swaps the new view model in at
        /// the same position. As an async void method it reports its own failures, and callers
        /// cannot await it.
        /// </summary>
        private async void RegenerateStraightBet(VmStraightBet bet)
        {
            AddBusy("Updating bet slip...");
            try
            {
                // Throws KeyNotFoundException, reported through HandleException, if the selection
                // left the slip before this ran.
                var selection = _selectionsByKey[bet.Detail.SelectionKey];
                var req = new GeneratePotentialBetsArgs
                {
                    Selections = new List<Selection> { selection },
                    GenStraight = true,
                };
                var resp = await _svcFactory.CreateMobileSportsService().GeneratePotentialBets(req);
                CheckForLineChanges(resp);
                // Only one selection was sent, so the only straight bet in the response is at
                // index 0.
                var vm = new VmStraightBet(resp.PotentialBets.StraightBets[0], selection, _currency);
                RemoveStraightBetEventHandlers(bet);
                // Replacing at the same index keeps the bet's place in the list and raises a
                // Replace change rather than a full reset.
                StraightBets[StraightBets.IndexOf(bet)] = vm;
                AddStraightBetEventHandlers(vm);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Updating bet slip...");
            }
        }

        /// <summary>
        /// Rebuilds the parlay from the user's current choices on the existing parlay: which legs
        /// are selected and how many points were bought on each.
        /// </summary>
        private async void RegenerateParlayBet()
        {
            AddBusy("Updating bet slip...");
            try
            {
                var req = new GeneratePotentialBetsArgs
                {
                    Selections = Selections.ToList(),
                    GenParlay = true,
                    ParlayOptions = new List<GenerateParlayOption>(),
                };

                // The number of parlays chosen before is passed to the new view model so the
                // user's bet type choice can be restored; 0 when nothing was chosen.
                var saveNumParlays = ParlayBet.SelectedBetTypeOption?.NumParlays ?? 0;

                var rblen = 0;  // length of round robin count
                // Each detail's position is sent as its SelectionIndex, so ParlayBet.Details must
                // follow the same order as Selections.
                for (var i = 0; i < ParlayBet.Details.Count; ++i)
                {
                    req.ParlayOptions.Add(new GenerateParlayOption
                    {
                        SelectionIndex = i,
                        IsSelected = ParlayBet.Details[i].IsSelected,
                        PointsPurch = ParlayBet.Details[i].SelectedPointBuyOption == null ? 0 : ParlayBet.Details[i].SelectedPointBuyOption.Value.Points,
                    });
                    if (ParlayBet.Details[i].IsSelected)
                    {
                        rblen++;
                    }
                }
                // Counts only the legs that are still selected: with 4 of 5 legs selected, rblen
                // is 4 and Combos becomes 1 + 2 = 3.
                if (rblen > 2)
                {
                    req.GenRobin = true;

                    req.Combos = 0;  // all combos
                    for (var i = 2; i < rblen; ++i)
                    {
                        req.Combos += 1 << (i - 2);
                    }
                }

                var resp = await _svcFactory.CreateMobileSportsService().GeneratePotentialBets(req);
                CheckForLineChanges(resp);
                // The response is not checked for a missing parlay before the view model is built;
                // an exception from that step goes to the catch below.
                ParlayBet = new VmParlayBet(resp.PotentialBets.ParlayBet, _currency, saveNumParlays);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Updating bet slip...");
            }
        }

        /// <summary>
        /// Rebuilds the teaser from the current leg choices and then restores the teaser option and
        /// amount the user had picked.
        /// </summary>
        private async void RegenerateTeaserBet()
        {
            AddBusy("Updating bet slip...");
            try
            {
                // Index 0 and a null amount are what get passed on when there is no teaser or
                // nothing was chosen yet.
                var saveTeaserBtnIdx = 0;

                decimal? saveBetAmount = default;
                if (TeaserBet != null)
                {
                    if (TeaserBet.SelectedTeaser != null)
                    {
                        saveTeaserBtnIdx = TeaserBet.SelectedTeaser.TeaserBtnIndex;
                    }

                    if (TeaserBet.RiskAmount.HasValue)
                    {
                        if (TeaserBet.ToWinAmount.HasValue)
                        {
                            // Keeps the smaller of risk and to-win, and only when both are set:
                            // risk 110 and to-win 100 keep 100.
                            saveBetAmount = Math.Min(TeaserBet.RiskAmount.Value, TeaserBet.ToWinAmount.Value);
                        }
                    }
                }

                var req = new GeneratePotentialBetsArgs
                {
                    Selections = Selections.ToList(),
                    GenTeaser = true,
                };
                var teaserDetailSelections = new List<string>();
                for (var i = 0; i < Selections.Count; ++i)
                {
                    // TeaserBet.Details is read by selection position, so it must hold one entry
                    // per selection; unselected or non-teasable legs are left out of
                    // TeaserDetails.
                    if (Selections[i].IsTeasable && TeaserBet.Details[i].IsSelected)
                    {
                        teaserDetailSelections.Add(i.ToString());
                    }
                }
                req.TeaserDetails = string.Join(",", teaserDetailSelections);

                var resp = await _svcFactory.CreateMobileSportsService().GeneratePotentialBets(req);
                CheckForLineChanges(resp);
                TeaserBet = new VmTeaserBet(resp.PotentialBets.TeaserBet, _currency);
                await Task.Delay(10); // give time for UI to bind properties, since we modify the tiered views by the selected team
                // Called after the short delay so the restored choices are applied once the view
                // has bound to the new teaser.
                TeaserBet.InitializeRegeneratedBet(saveTeaserBtnIdx, saveBetAmount);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Updating bet slip...");
            }
        }

        /// <summary>
        /// Selling or sale state changes which bets the Create All and Select All commands can act
        /// on.
        /// </summary>
        private void StraightBet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VmStraightBet.CanSell) || e.PropertyName == nameof(VmStraightBet.IsSold))
            {
                CreateAllStraightBetsCommand.RaiseCanExecuteChanged();
                SelectAllStraightBetsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Removes the bet's selection and rebuilds the whole slip. RemoveSelection marks the slip
        /// dirty, so Refresh(true) really calls the service, or clears everything when no selection
        /// is left.
        /// </summary>
        private async void StraightBet_RemoveRequested(object sender, EventArgs e)
        {
            if (sender is VmStraightBet bet)
            {
                RemoveSelection(bet.Detail.SelectionKey);
                // to avoid a flashing brief error message, just call Refresh instead of RegenerateStraightBet(bet);
                await Refresh(true);

                // Checked after Refresh, because the empty case is only known once the selection
                // is gone.
                if (Selections.Count == 0)
                {
                    // since this is a slidy view,  it won't back out one by one
                    await _nav.Pop();
                }
            }
        }

        /// <summary>
        /// If the sender is not a VmStraightBet, null is passed and RegenerateStraightBet reports
        /// the resulting exception through HandleException.
        /// </summary>
        private void StraightBet_RegenerateRequested(object sender, EventArgs args)
        {
            RegenerateStraightBet(sender as VmStraightBet);
        }

        /// <summary>
        /// Asks the service to create the selection again at the odds and points the bet now shows.
        /// If that works, the new selection replaces the old one in both collections and the
        /// straight bet is regenerated.
        /// </summary>
        private async void StraightBet_AcceptLineChangesRequested(object sender, EventArgs args)
        {
            AddBusy("Updating bet slip...");
            try
            {
                var api = _svcFactory.CreateMobileSportsService();
                var betVm = sender as VmStraightBet;
                var selectionKey = betVm.Detail.SelectionKey;

                CreateSelectionResp selectionResp = null;
                var mode = 0; // 0 = do it, 1 = DisplayedAlert, 2 = ShowException
                object exParam = null;

                // Exceptions are only captured here and acted on in the switch below, so every
                // outcome still runs the outer finally that removes the busy message.
                try {
                    var createArgs = new CreateSelectionArgs() { GameId = selectionKey.GameId };
                    // Tournament bets are identified by team number and checked against odds only;
                    // other sports send the play and check both points and odds.
                    if (betVm.Detail.Sport == Sport.TNT)
                    {
                        createArgs.TeamNum = selectionKey.TntTeamNum;
                        createArgs.ExpectedOdds = betVm.Detail.GameOdds;
                    }
                    else
                    {
                        createArgs.Play = selectionKey.Play;
                        createArgs.ExpectedPoints = betVm.Detail.GamePoints;
                        createArgs.ExpectedOdds = betVm.Detail.GameOdds;
                    }
                    selectionResp = await api.CreateSelection(createArgs);
                }
                catch (ApiFaultException2 afex)
                {
                    exParam = afex;
                    mode = 1;
                }
                catch (Exception ex)
                {
                    exParam = ex;
                    mode = 2;
                }

                // mode stays 0 only when CreateSelection returned without throwing.
                switch (mode)
                {
                    case 1:
                        var apiex = (ApiFaultException2)exParam;
                        var tag = "Selection Not Available";
                        var msg = string.Empty;

                        // Three known reasons get a plain alert; any other API fault goes to the
                        // general handler instead.
                        switch (apiex.Reason)
                        {
                            case ApiFaultReason.GameOrPropNotOffered: // game removed from offering
                                msg = "The selected line is no longer available.";
                                break;
                            case ApiFaultReason.Closed:
                                msg = "The game is closed.";
                                break;
                            case ApiFaultReason.GameNotActive: // game started
                                msg = "The game has started.";
                                break;
                            default:
                                await _notify.HandleException(apiex); // the error message will be shown in the bet slip
                                return;
                        }

                        await _interact.DisplayAlert(tag, msg, "OK");
                        return;
                    case 2:
                        var ex = (Exception)exParam;
                        await _notify.HandleException(ex);  // the error message will be shown in the bet slip
                        return;
                    default:
                        // The old selection is looked up by the bet's key, so the new selection
                        // takes the same position in Selections.
                        var existingSelection = _selectionsByKey[selectionKey];
                        var newSelection = selectionResp.Selection;

                        Selections[Selections.IndexOf(existingSelection)] = newSelection;
                        _selectionsByKey[selectionKey] = newSelection;

                        // RegenerateStraightBet adds its own busy message before its first await,
                        // so it is already in place when this method's finally removes its own.
                        RegenerateStraightBet(betVm);
                        return;
                }
            }
            finally
            {
                RemoveBusy("Updating bet slip...");
            }
        }

        /// <summary>
        /// Changing a detail's selection changes what the Create All and Select All commands can
        /// act on.
        /// </summary>
        private void StraightDetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BetDetail.IsSelected))
            {
                CreateAllStraightBetsCommand.RaiseCanExecuteChanged();
                SelectAllStraightBetsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Regenerates from the parlay's current details, with no need to know which event the
        /// sender raised.
        /// </summary>
        private void ParlayBet_RegenerateRequested(object sender, EventArgs args)
        {
            RegenerateParlayBet();
        }

        /// <summary>
        /// Re-creates, in one batch request, only the parlay legs that report line-change errors,
        /// then swaps the returned selections in and regenerates the parlay.
        /// </summary>
        private async void ParlayBet_AcceptLineChangesRequested(object sender, EventArgs args)
        {
            AddBusy("Updating bet slip...");
            try
            {
                var api = _svcFactory.CreateMobileSportsService();
                var betVm = sender as VmParlayBet;
                var mode = 0; // 0 = do it, 1 = ShowException
                object exParam = null;
                AggregateOperationResp<CreateSelectionResp>[] selectionResponses = null;
                try
                {
                    var reqs = new List<CreateSelectionArgs>();
                    foreach (var d in betVm.Details)
                    {
                        // Legs without line-change errors are left out of the request, so the
                        // response can hold fewer entries than the parlay has legs.
                        if (d.HasLineChangeErrors)
                        {
                            // Tournament legs send the team number and odds; other sports also
                            // send the play and the expected points.
                            if (d.Sport == Sport.TNT)
                            {
                                reqs.Add(new CreateSelectionArgs() {
                                    GameId = d.SelectionKey.GameId,
                                    TeamNum = d.SelectionKey.TntTeamNum,
                                    ExpectedOdds = d.GameOdds,
                                });
                            }
                            else
                            {
                                reqs.Add(new CreateSelectionArgs()
                                {
                                    GameId = d.SelectionKey.GameId,
                                    Play = d.SelectionKey.Play,
                                    ExpectedPoints = d.GamePoints,
                                    ExpectedOdds = d.GameOdds,
                                });
                            }
                        }
                    }
                    selectionResponses = await api.CreateSelections(reqs.ToArray());
                }
                catch (Exception ex)
                {
                    exParam = ex;
                    mode = 1;
                }

                switch (mode)
                {
                    case 1:
                        // CreateSelectionsAsync Request makes multiple calls to the API (and does not stop at the first exception)
                        // so there could have been SEVERAL exceptions raised.
                        // we cant check for and treat different exceptions differently
                        // so we just treat them as if the 1st is referred to in the message
                        var ex = (Exception)exParam;
                        await _notify.HandleException(ex);
                        return;
                    default:
                        // Each response entry carries its own result; entries without a Resp are
                        // skipped, and the parlay is still regenerated from whatever was replaced.
                        foreach (var r in selectionResponses)
                        {
                            if (r.Resp != null)
                            {
                                // The key is rebuilt from the returned selection, so that
                                // selection must map to a key already on the slip, or the lookup
                                // throws and the catch below is never reached.
                                var key = SelectionKey.FromSelection(r.Resp.Selection);
                                var existingSelection = _selectionsByKey[key];
                                var newSelection = r.Resp.Selection;
                                Selections[Selections.IndexOf(existingSelection)] = newSelection;
                                _selectionsByKey[key] = newSelection;
                            }
                        }

                        // Runs even if no selection was replaced, so the parlay is rebuilt from
                        // the latest lines either way.
                        RegenerateParlayBet();
                        return;
                }
            }
            finally
            {
                RemoveBusy("Updating bet slip...");
            }
        }

        private void TeaserBet_RegenerateRequested(object sender, EventArgs args)
        {
            RegenerateTeaserBet();
        }

        /// <summary>
        /// Follows the same steps as the parlay version: batch re-create the teaser legs with
        /// line-change errors, swap the returned selections in, then regenerate the teaser.
        /// </summary>
        private async void TeaserBet_AcceptLineChangesRequested(object sender, EventArgs args)
        {
            AddBusy("Updating bet slip...");
            try
            {
                var api = _svcFactory.CreateMobileSportsService();
                var betVm = sender as VmTeaserBet;
                var mode = 0; // 0 = do it, 1 = ShowException
                object exParam = null;
                AggregateOperationResp<CreateSelectionResp>[] selectionResponses = null;
                try
                {
                    var reqs = new List<CreateSelectionArgs>();
                    // Every teaser leg is re-created from its play, expected points and odds.
                    foreach (var d in betVm.Details)
                    {
                        if (d.HasLineChangeErrors)
                        {
                            reqs.Add(new CreateSelectionArgs()
                            {
                                GameId = d.SelectionKey.GameId,
                                Play = d.SelectionKey.Play,
                                ExpectedPoints = d.GamePoints,
                                ExpectedOdds = d.GameOdds,
                            });
                        }
                    }
                    selectionResponses = await api.CreateSelections(reqs.ToArray());
                }
                catch (Exception ex)
                {
                    exParam = ex;
                    mode = 1;
                }

                switch (mode)
                {
                    case 1:
                        // CreateSelectionsAsync Request makes multiple calls to the API (and does not stop at the first exception)
                        // so there could have been SEVERAL exceptions raised.
                        // we cant check for and treat different exceptions differently
                        // so we just treat them as if the 1st is referred to in the message
                        var ex = (Exception)exParam;
                        await _notify.HandleException(ex);
                        return;
                    default:
                        foreach (var r in selectionResponses)
                        {
                            if (r.Resp != null)
                            {
                                var key = SelectionKey.FromSelection(r.Resp.Selection);
                                var existingSelection = _selectionsByKey[key];
                                var newSelection = r.Resp.Selection;
                                Selections[Selections.IndexOf(existingSelection)] = newSelection;
                                _selectionsByKey[key] = newSelection;
                            }
                        }

                        RegenerateTeaserBet();
                        return;
                }
            }
            finally
            {
                RemoveBusy("Updating bet slip...");
            }
        }

        /// <summary>
        /// Shared by straight, parlay and teaser bets. The sender is wrapped in a one-item list so
        /// a single bet goes through the same creation path as Create All.
        /// </summary>
        private void Bet_CreateBetRequested(object sender, EventArgs e)
        {
            if (IsBusy)
                return;
            CreateBets(new List<VmBetBase> { sender as VmBetBase });
        }

        /// <summary>
        /// Empties the slip, drops every generated bet and pops the page. SelectionRemoved is sent
        /// for each selection first, because the loop reads Selections before it is cleared.
        /// </summary>
        private void ClearBetSlip()
        {
            foreach (var s in Selections)
            {
                // because .Clear() clears the entire common cart, we send a message that a Selection was removed to this app's cart
                Messaging.Send(this, MessageType.SelectionRemoved, SelectionKey.FromSelection(s));
            }

            // Both collections are cleared together so the key index never points at selections
            // that are gone.
            Selections.Clear();
            _selectionsByKey.Clear();
            RaisePropertyChanged(() => IsEmpty);
            RaisePropertyChanged(() => CartCount);
            ClearCommand.RaiseCanExecuteChanged();

            foreach (var item in StraightBets)
            {
                RemoveStraightBetEventHandlers(item);
            }
            StraightBets.Clear();
            ParlayBet = null;
            TeaserBet = null;
            // Nothing is left to regenerate, so the next Refresh(true) does nothing.
            _isDirty = false;

            _nav.Pop();
        }

        /// <summary>
        /// Builds one request per bet, makes sure the player's location is valid, creates the
        /// wagers, and on success opens the confirmation page with one item per wager. Any failure
        /// goes to HandleException.
        /// </summary>
        private async void CreateBets(IList<VmBetBase> bets)
        {
            var busyMessage = bets.Count > 1 ? "Creating bets..." : "Creating bet...";

            try
            {
                var request = new List<CreateBetArgs>();
                foreach (var bet in bets)
                {
                    // A missing bet amount is sent as 0, and the amount is always sent with
                    // RiskWin.Win.
                    var args = new CreateBetArgs
                    {
                        WagerType = bet.WagerType,
                        BetAmount = bet.BetAmount.GetValueOrDefault(),
                        RiskWin = RiskWin.Win,
                        Selections = new List<Selection>(),
                    };

                    if (bet is VmParlayBet parlay)
                    {
                        if (parlay.WagerType == WagerType.RoundRobin)
                        {
                            // Round robins send a single bit for the chosen combo size: ComboSize
                            // 3 gives 1 << 1 = 2, matching the bit layout Refresh uses when it
                            // asks for all combos.
                            args.Combos = 1 << (parlay.SelectedBetTypeOption.ComboSize - 2);
                        }
                    }
                    else 
                        if (bet is VmTeaserBet teaser)
                    {
                        args.TeaserBtnIndex = teaser.SelectedTeaser.TeaserBtnIndex;
                    }

                    // A straight bet sends its one detail; a multi bet sends only the details that
                    // are still selected.
                    if (bet is VmStraightBet straight)
                    {
                        args.Selections.Add(straight.Detail.CreateSelection());
                    }
                    else
                    {
                        if (bet is VmMultiBetBase multi)
                        {
                            args.Selections.AddRange(multi.Details
                                                          .Where(d => d.IsSelected)
                                                          .Select(d => d.CreateSelection()));
                        }
                    }
                    request.Add(args);
                }

                AggregateOperationResp<CreateBetResp>[] response = null;

                var validLocation = false;

                // When permission is refused, validLocation stays false and the method ends
                // without calling the service; the helper shows the alert itself.
                var hasPermission = await Helpers.CheckLocationServicePermissionsAndShowAlert();

                if (hasPermission)
                {
                    // An already valid location skips the fetch; otherwise the fetch runs under
                    // its own busy message, and a failed fetch also ends the method without
                    // placing anything.
                    if (_geoComplyService.IsPlayerInValidLocation)
                    {
                        AddBusy(busyMessage);
                        validLocation = true;
                    }
                    else
                    {
                        AddBusy("Acquiring location...");

                        var locationFetched = await _geoComplyService.FetchLocationForBetPlacement();

                        RemoveBusy("Acquiring location...");

                        if (locationFetched)
                        {
                            AddBusy(busyMessage);
                            validLocation = true;
                        }
                    }
                }

                if (validLocation)
                {
                    response = await PerformCreateBets(request);
                    // A null response means the geolocation check inside PerformCreateBets was
                    // cancelled or failed, and the user has already been told, so there is nothing
                    // more to do here.
                    if (response == null)
                        return;


                    // Line changes are broadcast before any entry is checked for errors, so other
                    // views refresh even when creation fails.
                    CheckForLineChanges(response);

                    var confirmations = new List<ConfirmBetItem>();
                    for (var index = 0; index < response.Length; index++)
                    {
                        var r = response[index];
                        // If this throws for an entry, the loop stops: earlier bets already got
                        // OnBetCreated, later ones do not, and no confirmation page opens.
                        r.ThrowException(); // centralized only-one-at-a-time exception handling

                        // Responses are paired with bets by position, so the service must answer
                        // in request order.
                        var vm = bets[index];
                        vm.OnBetCreated(r.Resp.Wager);

                        confirmations.Add(new ConfirmBetItem(new VmUnsoldWager(r.Resp.Wager), vm));
                    }
                    var confirmBetsVm = new VmConfirmBets(confirmations);
                    await _nav.NavigateConfirmBets(confirmBetsVm);
                }
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                // Both busy messages are removed here, covering paths that exit early or throw.
                RemoveBusy(busyMessage);
                RemoveBusy("Acquiring location...");
            }
        }

        // performs the CreateBet call - may be called again after passing location validation
        private async Task<AggregateOperationResp<CreateBetResp>[]> PerformCreateBets(List<CreateBetArgs> request)
        {
            // Repeats the CreateBets call for as long as the service reports an invalid
            // geolocation marked as retryable, the user chooses to try again and a new location is
            // fetched. It returns null when the user cancels, the fetch fails or the error cannot
            // be retried.
            var service = _svcFactory.CreateMobileSportsService();
            AggregateOperationResp<CreateBetResp>[] response;

            var retry = true;

            do
            {
                retry = false;

                response = await service.CreateBets(request.ToArray());

                // if geolocation prevented bet from happening, we will be using the response from one of the wagers
                if (response != null && response.Any() && response[0].Resp?.GCC_GeoLocationResponse?.IsValid == false)
                {
                    // Only the first entry's geolocation result is read for the whole batch. Its
                    // error messages are joined with blank lines; when there are none, the message
                    // is empty.
                    var messages = response[0].Resp.GCC_GeoLocationResponse.ErrorMessages?.Select(x => x.Message);
                    var messageString = string.Join("\n\n", messages ?? Enumerable.Empty<string>());

                    // Retryable errors offer Try again or Cancel; other errors only show an alert
                    // and give up.
                    if (response[0].Resp.GCC_GeoLocationResponse.IsRetry)
                    {
                        if (await _interact.Confirm("We Cannot Place Your Bet", messageString, "Try again", "Cancel"))
                        {
                            AddBusy("Acquiring location...");

                            var locationFetched = await _geoComplyService.FetchLocationForBetPlacement();

                            RemoveBusy("Acquiring location...");

                            if (locationFetched)
                            {
                                // The whole batch is sent again from the start, with the same
                                // request.
                                retry = true;
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        await _interact.DisplayAlert("We Cannot Place Your Bet", messageString, "Ok");

                        return null;
                    }
                }

            } while (retry);

            // A response with a valid or missing geolocation result is returned as it is;
            // per-entry errors are left for the caller to check.
            return response;
        }


        /// <summary>
        /// Collects the game of every generated bet detail that reports LineChanged and sends one
        /// GameChanged message per game. The HashSet removes repeats: a game flagged on its
        /// straight bet and again inside the parlay produces one message.
        /// </summary>
        private void CheckForLineChanges(GeneratePotentialBetsResp resp)
        {
            var changedGameIds = new HashSet<int>();

            if (resp.PotentialBets.StraightBets != null)
            {
                foreach (var straightBet in resp.PotentialBets.StraightBets)
                {
                    if (straightBet.Detail.Errors != null)
                    {
                        foreach (var error in straightBet.Detail.Errors)
                        {
                            if (error.Reason == ApiFaultReason.LineChanged)
                            {
                                // SelectionIndex is read against the full Selections list to find
                                // the game id.
                                changedGameIds.Add(Selections[straightBet.Detail.SelectionIndex].GameId);
                            }
                        }
                    }
                }
            }

            if (resp.PotentialBets.ParlayBet != null && resp.PotentialBets.ParlayBet.Details != null)
            {
                foreach (var multiDetail in resp.PotentialBets.ParlayBet.Details)
                {
                    if (multiDetail.Errors != null)
                    {
                        foreach (var error in multiDetail.Errors)
                        {
                            if (error.Reason == ApiFaultReason.LineChanged)
                            {
                                changedGameIds.Add(Selections[multiDetail.SelectionIndex].GameId);
                            }
                        }
                    }
                }
            }

            if (resp.PotentialBets.TeaserBet != null && resp.PotentialBets.TeaserBet.Details != null)
            {
                foreach (var multiDetail in resp.PotentialBets.TeaserBet.Details)
                {
                    if (multiDetail.Errors != null)
                    {
                        foreach (var error in multiDetail.Errors)
                        {
                            if (error.Reason == ApiFaultReason.LineChanged)
                            {
                                changedGameIds.Add(Selections[multiDetail.SelectionIndex].GameId);
                            }
                        }
                    }
                }
            }

            foreach (var id in changedGameIds)
            {
                Messaging.Send(this, MessageType.GameChanged, id);
            }
        }

        /// <summary>
        /// Same broadcast for created wagers, but the game id is taken straight from each returned
        /// selection; entries without a response or a wager are skipped.
        /// </summary>
        private void CheckForLineChanges(AggregateOperationResp<CreateBetResp>[] aggregateResp)
        {
            var changedGameIds = new HashSet<int>();

            foreach (var resp in aggregateResp)
            {
                if (resp.Resp != null && resp.Resp.Wager != null)
                {
                    foreach (var sel in resp.Resp.Wager.Selections)
                    {
                        if (sel.Errors != null)
                        {
                            foreach (var error in sel.Errors)
                            {
                                if (error.Reason == ApiFaultReason.LineChanged)
                                {
                                    changedGameIds.Add(sel.GameId);
                                }
                            }
                        }
                    }
                }
            }

            foreach (var id in changedGameIds)
            {
                Messaging.Send(this, MessageType.GameChanged, id);
            }
        }

        /// <summary>
        /// The on-screen back button is ignored while an operation runs, so the page cannot be left
        /// in the middle of a service call.
        /// </summary>
        public override void OnSoftBackButtonPressed()
        {
            if(!IsBusy)
            {
                _nav.Pop();
            }
        }

        /// <summary>
        /// Returns true only while busy; what the caller does with that value is defined by the
        /// base class.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            return IsBusy;
        }
    }
}
