/*
 * Abstract base view model for a screen of grouped games, where the user toggles bet selections,
 * opens a game's props and periods, or opens the bet slip. The constructor takes shared services
 * from the SimpleIoc container and subscribes to three messages, and Cleanup removes those
 * subscriptions. A new selection is confirmed with the server's CreateSelection before it goes on
 * the bet slip. If the line has changed, a GameChanged message is sent, and subscribers refetch
 * that game and replace it in each group that holds it. The IsBusy, IsLocating, IsRefreshing and
 * IsNavigating flags gate the commands, and derived classes supply Title and the refresh action.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Sports;
using MELNOVIK.Services;
using MELNOVIK.ViewModels.Account;

namespace MELNOVIK.ViewModels.Sports
{
    public abstract class VmGameList : VmStgBase, IVmSportsHeader
    {
        /// <summary>
        /// Tag passed to Logger.Debug so the GameChanged trace can be told apart in the log.
        /// </summary>
        private const string TAG = "VmGameList";

        /// <summary>
        /// Shared main view model; MenuCommand sets its IsMenuVisible to open the menu.
        /// </summary>
        public readonly VmMain _main;

        private readonly VmBalance _balance;

        private readonly VmBetSlip _betSlip;

        protected readonly NavigationService2 _nav;

        protected readonly IApiServiceFactory SvcFactory;

        protected readonly InteractionService Interact;

        protected readonly VmNotification Notify;

        protected readonly MELNOVIK.Platform.ILogger Logger;

        protected readonly SettingsService Settings;

        private string _locationValidationPrecedence;

        /// <summary>
        /// Set through the protected setter by derived classes while a refresh runs; while true it
        /// disables the refresh, bet slip and selection commands.
        /// </summary>
        private bool _isRefreshing;

        private bool _isLocating;

        /// <summary>
        /// True only while MoreCommandExecute or BetSlipCommandExecute awaits navigation, so a
        /// second tap cannot start another navigation.
        /// </summary>
        private bool _isNavigating;

        private RelayCommand _refreshCommand;

        private RelayCommand<object> _selectionCommand;

        private RelayCommand<int> _moreCommand;

        private RelayCommand _betSlipCommand;

        public abstract string Title { get; }

        /// <summary>
        /// Every service is resolved from SimpleIoc.Default here, so all of them must be registered
        /// before any derived instance is built. The subscriptions are keyed to this instance and
        /// stay in place until Cleanup runs.
        /// </summary>
        protected VmGameList()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _balance = SimpleIoc.Default.GetInstance<VmBalance>();
            _betSlip = SimpleIoc.Default.GetInstance<VmBetSlip>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            SvcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            Interact = SimpleIoc.Default.GetInstance<InteractionService>();
            Notify = SimpleIoc.Default.GetInstance<VmNotification>();
            Logger = SimpleIoc.Default.GetInstance<MELNOVIK.Platform.ILogger>();
            Settings = SimpleIoc.Default.GetInstance<SettingsService>();
            // Groups is created empty and never replaced, so views can bind to the same collection
            // for the life of the view model.
            Groups = new SmartCollection<GameGroup>();

            Messaging.Subscribe<SelectionKey>(this, MessageType.SelectionAdded, OnSelectionAdded);
            Messaging.Subscribe<SelectionKey>(this, MessageType.SelectionRemoved, OnSelectionRemoved);
            Messaging.Subscribe<int>(this, MessageType.GameChanged, OnGameChanged);
        }

        public override void Cleanup()
        {
            // These unsubscribe the same three message type and payload pairs that the constructor
            // subscribed; without them the messenger would keep calling this instance's handlers.
            Messaging.Unsubscribe<SelectionKey>(this, MessageType.SelectionAdded);
            Messaging.Unsubscribe<SelectionKey>(this, MessageType.SelectionRemoved);
            Messaging.Unsubscribe<int>(this, MessageType.GameChanged);

            base.Cleanup();
        }

        public VmBalance Balance
        {
            get { return _balance; }
        }

        public VmBetSlip BetSlip
        {
            get { return _betSlip; }
        }

        public SmartCollection<GameGroup> Groups { get; }

        public bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            protected set
            {
                // Notifications fire only on a real change. Each change re-queries the three
                // commands' CanExecute so that bound buttons enable or disable at once.
                if (_isRefreshing != value)
                {
                    _isRefreshing = value;
                    RaisePropertyChanged();
                    BetSlipCommand.RaiseCanExecuteChanged();
                    RefreshCommand.RaiseCanExecuteChanged();
                    SelectionCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool IsLocating
        {
            get
            {
                return _isLocating;
            }
            protected set
            {
                if (_isLocating != value)
                {
                    _isLocating = value;
                    RaisePropertyChanged();
                    BetSlipCommand.RaiseCanExecuteChanged();
                    RefreshCommand.RaiseCanExecuteChanged();
                    SelectionCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string LocationValidationPrecedence
        {
            get
            {
                return _locationValidationPrecedence;
            }
            set
            {
                _locationValidationPrecedence = value;
                RaisePropertyChanged();
            }
        }

        public bool IsNavigating
        {
            get { return _isNavigating; }
            private set
            {
                if (_isNavigating != value)
                {
                    _isNavigating = value;
                    RaisePropertyChanged();
                    BetSlipCommand.RaiseCanExecuteChanged();
                    RefreshCommand.RaiseCanExecuteChanged();
                    SelectionCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public RelayCommand MenuCommand
        {
            get
            {
                // A new RelayCommand is built on every get, unlike the cached commands below.
                return new RelayCommand(() => _main.IsMenuVisible = true);
            }
        }

        public RelayCommand RefreshCommand
        {
            get
            {
                // The command is built lazily on first access and cached, so
                // RaiseCanExecuteChanged always reaches the instance the view is bound to.
                return _refreshCommand ?? (_refreshCommand = new RelayCommand(RefreshCommandExecute, RefreshCommandCanExecute));
            }
        }

        private bool RefreshCommandCanExecute()
        {
            return !IsBusy && !IsLocating && !IsRefreshing && !IsNavigating;
        }

        protected abstract void RefreshCommandExecute();

        public RelayCommand<object> SelectionCommand
        {
            get
            {
                return _selectionCommand ?? (_selectionCommand = new RelayCommand<object>(SelectionCommandExecute, SelectionCommandCanExecute));
            }
        }

        private bool SelectionCommandCanExecute(object parameter)
        {
            // IsBusy is not checked here, which is why OnIsBusyChanged does not re-raise this
            // command's CanExecuteChanged.
            return !IsLocating && !IsRefreshing && !IsNavigating;
        }

        /// <summary>
        /// Toggles one selection; runs as async void, so every failure inside has to be caught
        /// here. The KYC check runs before AddBusy, so that early return leaves the busy count
        /// unchanged. A parameter of any type other than the two handled below does nothing except
        /// add and remove the busy marker.
        /// </summary>
        private async void SelectionCommandExecute(object parameter)
        {
            if (!_balance.IsKycVerified)
            {
                await Interact.NotifyAcctRegIncomplete();
                return;
            }
            AddBusy("Adding selection");
            try
            {
                GameSelectionArgs gameArgs = parameter as GameSelectionArgs;
                if (gameArgs != null)
                {
                    var gamevm = (GameModel)gameArgs.Game;
                    // An already selected play is removed from the bet slip locally, with no
                    // server call.
                    if (gamevm.GetIsSelected(gameArgs.Play))
                    {
                        BetSlip.RemoveSelection(new SelectionKey(gameArgs.Game.GameId, gameArgs.Play));
                        gamevm.SetIsSelected(gameArgs.Play, false);
                        return;
                    }

                    try
                    {
                        bool addedToBetSlip = false;
                        // The play is marked selected before the server call, and the finally
                        // below resets the mark to the real outcome. For example, if the server
                        // reports a changed line and the user declines it, addedToBetSlip stays
                        // false and the mark is cleared. The same happens if CreateSelection
                        // throws or AddSelection returns false.
                        gamevm.SetIsSelected(gameArgs.Play, true);
                        try
                        {
                            CreateSelectionResp resp = await SvcFactory.CreateMobileSportsService().CreateSelection(gamevm.CreateSelectionArgs(gameArgs.Play));
                            if (resp.LineHasChanged)
                            {
                                // GameChanged is broadcast before the user is asked, so game
                                // lists, this one included through OnGameChanged, reload the game
                                // with its new line.
                                Messaging.Send(this, MessageType.GameChanged, gameArgs.Game.GameId);
                                if (!await Interact.QueryAcceptLineChange(resp.Selection.Line)) return;
                            }

                            addedToBetSlip = BetSlip.AddSelection(resp.Selection);
                        }
                        finally
                        {
                            gamevm.SetIsSelected(gameArgs.Play, addedToBetSlip);
                        }
                    }
                    catch (MELNOVIK.ServiceModel.ApiFaultException2 e)
                    {
                        string title = "Selection Not Available";
                        string message = string.Empty;
                        switch (e.Reason)
                        {
                            case ApiFaultReason.SELECTION_BET_OFFLINE:
                                {
                                    message = "The selected line is no longer available.";
                                    break;
                                }

                            case ApiFaultReason.GameClosed:
                                {
                                    message = "The game is closed.";
                                    break;
                                }

                            case ApiFaultReason.GameStarted:
                                {
                                    message = "The game has started.";
                                    break;
                                }

                            default:
                                {
                                    await Notify.HandleException(e);
                                    return;
                                }
                        }

                        await Interact.DisplayAlert(title, message, "OK");
                    }
                    catch (Exception e)
                    {
                        await Notify.HandleException(e);
                    }

                    // This return ends the method so the TntSelectionArgs branch is not also
                    // checked.
                    return;
                }

                // This branch follows the same flow as the game branch, but uses the line's single
                // IsSelected flag and builds the selection key from TntTeamNum instead of the
                // play.
                TntSelectionArgs tntArgs = parameter as TntSelectionArgs;
                if (tntArgs != null)
                {
                    var tntlinevm = (TntLineModel)tntArgs.Game;
                    if (tntlinevm.IsSelected)
                    {
                        BetSlip.RemoveSelection(new SelectionKey(tntArgs.Game.GameId, tntArgs.TntTeamNum));
                        tntlinevm.IsSelected = false;
                        return;
                    }

                    try
                    {
                        bool addedToBetSlip = false;
                        tntlinevm.IsSelected = true;
                        try
                        {
                            CreateSelectionResp resp = await SvcFactory.CreateMobileSportsService().CreateSelection(tntlinevm.CreateSelectionArgs());
                            if (resp.LineHasChanged)
                            {
                                // The message carries the line model's own GameId, which
                                // OnGameChanged matches against the groups.
                                Messaging.Send(this, MessageType.GameChanged, tntlinevm.GameId);
                                if (!await Interact.QueryAcceptLineChange(resp.Selection.Line)) return;
                            }

                            addedToBetSlip = BetSlip.AddSelection(resp.Selection);
                        }
                        finally
                        {
                            tntlinevm.IsSelected = addedToBetSlip;
                        }
                    }
                    catch (MELNOVIK.ServiceModel.ApiFaultException2 e)
                    {
                        string title = "Selection Not Available";
                        string message = string.Empty;
                        switch (e.Reason)
                        {
                            case ApiFaultReason.SELECTION_BET_OFFLINE:
                                {
                                    message = "The selected line is no longer available.";
                                    break;
                                }

                            case ApiFaultReason.GameClosed:
                                {
                                    message = "The game is closed.";
                                    break;
                                }

                            case ApiFaultReason.GameStarted:
                                {
                                    message = "The game has started.";
                                    break;
                                }

                            default:
                                {
                                    await Notify.HandleException(e);
                                    return;
                                }
                        }

                        await Interact.DisplayAlert(title, message, "OK");
                    }
                    catch (Exception e)
                    {
                        await Notify.HandleException(e);
                    }

                    return;
                }
            }
            finally
            {
                // This runs on every exit after AddBusy, including the early returns, and uses the
                // same label as the matching AddBusy call.
                RemoveBusy("Adding selection");
            }
        }

        public RelayCommand<int> MoreCommand
        {
            // No CanExecute is supplied, so MoreCommandExecute checks the four flags itself.
            get { return _moreCommand ?? (_moreCommand = new RelayCommand<int>(MoreCommandExecute)); }
        }

        private async void MoreCommandExecute(int gameId)
        {
            if (IsBusy || IsLocating || IsRefreshing || IsNavigating)
            {
                return;
            }

            // Setting IsNavigating disables the refresh, bet slip and selection commands until the
            // navigation task completes or throws.
            IsNavigating = true;
            try
            {
                await _nav.NavigateGamePropsAndPeriods(gameId);
            }
            finally
            {
                IsNavigating = false;
            }
        }

        public RelayCommand BetSlipCommand
        {
            get
            {
                return _betSlipCommand ?? (_betSlipCommand = new RelayCommand(BetSlipCommandExecute, BetSlipCommandCanExecute));
            }
        }

        private bool BetSlipCommandCanExecute()
        {
            return !IsBusy && !IsLocating && !IsRefreshing && !IsNavigating;
        }

        private async void BetSlipCommandExecute()
        {
            // The KYC check comes before IsNavigating is set, so an unverified user never locks
            // the other commands.
            if (!_balance.IsKycVerified)
            {
                await Interact.NotifyAcctRegIncomplete();
                return;
            }

            IsNavigating = true;
            try
            {
                await _nav.NavigateSportsBetSlip();
            }
            finally
            {
                IsNavigating = false;
            }
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            // SelectionCommand is left out because its CanExecute ignores IsBusy.
            BetSlipCommand.RaiseCanExecuteChanged();
            RefreshCommand.RaiseCanExecuteChanged();
        }

        private void OnSelectionAdded(object sender, SelectionKey key)
        {
            // Every group is told about the key; each group decides whether the key matches one of
            // its games.
            foreach (GameGroup group in Groups)
            {
                group.SelectionAddedToBetSlip(key);
            }
        }

        private void OnSelectionRemoved(object sender, SelectionKey key)
        {
            foreach (GameGroup group in Groups)
            {
                group.SelectionRemovedFromBetSlip(key);
            }
        }

        /// <summary>
        /// The game is fetched at most once: on the first group that contains gameId, and the
        /// result is reused for the other groups. If no group contains the id, no request is made.
        /// If the response has a null or empty Games list, the method returns without replacing
        /// anything, and the finally still removes the busy marker.
        /// </summary>
        private async void OnGameChanged(object sender, int gameId)
        {
            Logger.Debug(TAG, $"GameChanged, GameId={gameId}, Sender={sender}");
            AddBusy("Reloading game...");
            try
            {
                Game newGame = null;
                foreach (GameGroup group in Groups)
                {
                    if (group.ContainsGame(gameId))
                    {
                        if (newGame == null)
                        {
                            GetGamesResp resp = await SvcFactory.CreateMobileSportsService().GetGame(new GetGameArgs {GameId = gameId});
                            if (resp.Games != null)
                            {
                                newGame = resp.Games.FirstOrDefault();
                            }

                            if (newGame == null)
                            {
                                return;
                            }
                        }

                        // The view model's cached commands are handed to the replacement game so
                        // its items stay bound to the same selection and More commands.
                        group.ReplaceGame(newGame, SelectionCommand, MoreCommand);
                    }
                }
            }
            catch (Exception e)
            {
                await Notify.HandleException(e);
            }
            finally
            {
                RemoveBusy("Reloading game...");
            }
        }
    }
}
