/*
 * Builds the view models for one betting card. VmCard fetches the card from the mobile sports
 * service, groups its open games by league and local date, counts the selected lines against the
 * card rules, and submits the chosen lines as a card bet. Each VmCardGame is a list of VmCardLine
 * objects for one game. It forwards its lines' IsSelected changes to VmCard through
 * LineSelectedChanged, and it clears earlier picks in the same game that cannot be combined with a
 * new one. CreateBetCommand stays disabled until Validate, first reached from LoadCard, finds the
 * selection count within the rules.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Sports;
using MELNOVIK.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MELNOVIK.ViewModels.Cards
{
    /// <summary>
    /// Screen model for a single card. Each async operation adds a busy message and removes it in a
    /// finally block, and the busy state gates both commands.
    /// </summary>
    public class VmCard : VmStgBase
    {
        readonly IApiServiceFactory _svcFactory;
        readonly VmNotification _notify;
        readonly StringService _strings;
        readonly NavigationService2 _nav;

        /// <summary>
        /// Null from the start of LoadCard until a response arrives. Validate dereferences it, but
        /// it is set before GameGroups subscribes any line handlers, so selection events only
        /// arrive once it has a value.
        /// </summary>
        VmCardRules _rules;
        IList<CardGameGroup> _gameGroups;
        string _selectionCountMessage;
        bool _isValid;

        /// <summary>
        /// Stores only the identifiers and display text. No service call happens here, so the card
        /// has no rules or games until LoadCard runs.
        /// </summary>
        public VmCard(int cardId, string cardDescription, string cardDefName)
        {
            // Services come from SimpleIoc.Default, so each must already be registered in the
            // container when a VmCard is constructed.
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();

            CardId = cardId;
            CardDescription = cardDescription;
            CardDefName = cardDefName;
        }

        public int CardId { get; }

        public string CardDescription { get; }

        public string CardDefName { get; }

        public VmCardRules Rules
        {
            get { return _rules; }
            private set
            {
                _rules = value;
                RaisePropertyChanged(nameof(Rules));
            }
        }


        /// <summary>
        /// Moves the LineSelectedChanged subscription from the old games to the new ones. Lines of
        /// a discarded card therefore can no longer change _numSelections. Assigning null, as
        /// LoadCard does first, only detaches the old handlers.
        /// </summary>
        public IList<CardGameGroup> GameGroups
        {
            get { return _gameGroups; }
            private set
            {
                if (_gameGroups != null)
                {
                    foreach (var gg in _gameGroups)
                        foreach (var g in gg)
                            g.LineSelectedChanged -= Game_LineSelectedChanged;
                }

                _gameGroups = value;

                if (_gameGroups != null)
                {
                    foreach (var gg in _gameGroups)
                        foreach (var g in gg)
                            g.LineSelectedChanged += Game_LineSelectedChanged;
                }

                RaisePropertyChanged(nameof(GameGroups));
            }
        }

        /// <summary>
        /// Null means no message; otherwise it is either a range error or, for CardClass.All cards,
        /// the count and odds text built in Validate.
        /// </summary>
        public string SelectionCountMessage
        {
            get { return _selectionCountMessage; }
            private set
            {
                if (_selectionCountMessage != value)
                {
                    _selectionCountMessage = value;
                    RaisePropertyChanged(nameof(SelectionCountMessage));
                }
            }
        }

        /// <summary>
        /// CreateBetCommandCanExecute reads IsValid, so each change re-queries the command for
        /// bound controls.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            private set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    RaisePropertyChanged(nameof(IsValid));
                    CreateBetCommand.RaiseCanExecuteChanged();
                }
            }
        }

        RelayCommand _rulesCommand;
        public RelayCommand RulesCommand => _rulesCommand ?? (_rulesCommand = new RelayCommand(RulesCommandExecute, RulesCommandCanExecute));

        bool RulesCommandCanExecute() => !IsBusy;

        /// <summary>
        /// Keeps the view busy while navigating to the rules view; the finally block removes the
        /// same message even if navigation throws.
        /// </summary>
        async void RulesCommandExecute()
        {
            AddBusy("Please wait...");
            try
            {
                await _nav.NavigateCardRules(Rules);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }

        RelayCommand _createBetCommand;
        public RelayCommand CreateBetCommand => _createBetCommand ?? (_createBetCommand = new RelayCommand(CreateBetCommandExecute, CreateBetCommandCanExecute));

        bool CreateBetCommandCanExecute() => !IsBusy && IsValid;

        /// <summary>
        /// Gathers the selected lines of the visible games, sends them as one CreateCardBet
        /// request, and fills blank texts in the response from the local lines. It reloads the card
        /// when the service reports a hookup or points change, then opens the bet view built from
        /// the response.
        /// </summary>
        async void CreateBetCommandExecute()
        {
            AddBusy("Please wait...");
            try
            {
                // The list is the request payload. The dictionary maps each submitted game number
                // back to its local line, so response selections, which are matched by GameNumber,
                // can recover their heading and text.
                var selectionArgsList = new List<CardSelectionArgs>();
                var cardLinesByGameNumber = new Dictionary<int, VmCardLine>();

                // Builds both collections on a thread pool thread. The game groups and lines are
                // only read here.
                await Task.Run(() =>
                {
                    foreach (var gg in GameGroups)
                    {
                        // An expanded group contributes all its games; a collapsed group
                        // contributes only the games in its CollapsedItems.
                        foreach (var g in gg.IsExpanded ? gg : gg.CollapsedItems)
                        {
                            // Only the first four lines of a game are checked, through Selection1
                            // to Selection4, each of which is null when the game has fewer lines.
                            if (g.Selection1 != null && g.Selection1.IsSelected)
                            {
                                selectionArgsList.Add(new CardSelectionArgs
                                {
                                    GameNumber = g.Selection1.GameNumber,
                                    ExpectedPoints = g.Selection1.Points
                                });
                                // Dictionary.Add throws ArgumentException if two selected lines
                                // share a game number. The catch below then reports it, and no
                                // request is sent.
                                cardLinesByGameNumber.Add(g.Selection1.GameNumber, g.Selection1);
                            }
                            if (g.Selection2 != null && g.Selection2.IsSelected)
                            {
                                selectionArgsList.Add(new CardSelectionArgs
                                {
                                    GameNumber = g.Selection2.GameNumber,
                                    ExpectedPoints = g.Selection2.Points
                                });
                                cardLinesByGameNumber.Add(g.Selection2.GameNumber, g.Selection2);
                            }
                            if (g.Selection3 != null && g.Selection3.IsSelected)
                            {
                                selectionArgsList.Add(new CardSelectionArgs
                                {
                                    GameNumber = g.Selection3.GameNumber,
                                    ExpectedPoints = g.Selection3.Points
                                });
                                cardLinesByGameNumber.Add(g.Selection3.GameNumber, g.Selection3);
                            }
                            if (g.Selection4 != null && g.Selection4.IsSelected)
                            {
                                selectionArgsList.Add(new CardSelectionArgs
                                {
                                    GameNumber = g.Selection4.GameNumber,
                                    ExpectedPoints = g.Selection4.Points
                                });
                                cardLinesByGameNumber.Add(g.Selection4.GameNumber, g.Selection4);
                            }
                        }
                    }
                });

                // Selections are in group, game, then line order.
                var createCardBetArgs = new CreateCardBetArgs
                {
                    CardId = CardId,
                    Selections = selectionArgsList
                };

                var svc = _svcFactory.CreateMobileSportsService();
                var resp = await svc.CreateCardBet(createCardBetArgs);

                // The indexer throws KeyNotFoundException for a game number that was not
                // submitted, and the catch reports it. Null or empty texts are replaced from the
                // matching local line; otherwise the service's text is kept.
                foreach (var s in resp.Selections)
                {
                    if (String.IsNullOrEmpty(s.Heading))
                        s.Heading = cardLinesByGameNumber[s.GameNumber].CardGame.Heading;
                    if (String.IsNullOrEmpty(s.GameDescription))
                        s.GameDescription = cardLinesByGameNumber[s.GameNumber].CardGame.Desc;
                    if (String.IsNullOrEmpty(s.Description))
                        s.Description = cardLinesByGameNumber[s.GameNumber].Description;
                }

                // Card_HookupAccepted or Card_PointsChanged on any selection triggers a reload of
                // the card. The break leaves only the inner loop, which is enough because the flag
                // is never reset.
                bool anyWagerErrors = false;
                foreach (var s in resp.Selections)
                {
                    if (s.Errors != null)
                    {
                        foreach (var e in s.Errors)
                        {
                            if (e.Reason == ApiFaultReason.Card_HookupAccepted || e.Reason == ApiFaultReason.Card_PointsChanged)
                            {
                                anyWagerErrors = true;
                                break;
                            }
                        }
                    }
                }
                // LoadCard is async void and is not awaited. It clears and refetches the games
                // while the navigation below proceeds.
                if (anyWagerErrors)
                    LoadCard();

                // Navigation happens whether or not errors were reported; the response, with its
                // blanks filled, goes to VmCreateCardBet together with the card names.
                var vm = new VmCreateCardBet(resp, CardDefName, CardDescription);
                await _nav.NavigateCreateCardBet(vm);
            }
            catch (Exception ex)
            {
                // Any failure, from the request, a missing key or navigation, goes to the
                // notification service; the busy message is still removed in the finally block.
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }
        }

        /// <summary>
        /// Clears the screen, fetches the card, and rebuilds Rules and GameGroups from its open
        /// games. It is internal async void, so VmCardList and the reload after a bet start it
        /// without waiting; its own catch keeps exceptions inside.
        /// </summary>
        internal async void LoadCard()
        {
            Rules = null;
            // Assigning null detaches every line handler before the old games are dropped. If
            // GetCard fails, both properties stay null.
            GameGroups = null;

            AddBusy("Loading...");
            try
            {
                var resp = await _svcFactory.CreateMobileSportsService().GetCard(CardId);

                Rules = new VmCardRules(resp.CardDefinition);
                var gameGroups = new List<CardGameGroup>();
                CardGameGroup gg = null;
                // Games are grouped in runs. A new group starts whenever the league or the local
                // date differs from the previous open game, so the order from the service decides
                // the grouping. For leagues A, A, B, A on one date this yields three groups: A
                // with two games, B with one, A with one.
                foreach (var g in resp.Card.Games)
                {
                    // Closed games get no VmCardGame, so they cannot be selected or submitted.
                    if (!g.IsGameOpen)
                        continue;

                    // The conversion happens before .Date is taken, so the grouping day is the
                    // local one. If GameDate is UTC, 01:00 UTC viewed at UTC−5 becomes 20:00 on
                    // the previous day. The response object itself is changed.
                    g.GameDate = g.GameDate.ToLocalTime();

                    if (gg == null
                        || gg.LeagueDesc != g.LeagueDesc
                        || gg.GameDate != g.GameDate.Date)
                    {
                        // The group holds the date part only, which is what the comparison above
                        // tests against.
                        gg = new CardGameGroup(g.LeagueDesc, g.GameDate.Date);
                        gameGroups.Add(gg);
                    }

                    gg.Add(new VmCardGame(g));
                }

                // Assigning the finished list subscribes every game. All lines start unselected,
                // so no events fire yet.
                GameGroups = gameGroups;

                // _numSelections is reset here, because the new lines all start unselected.
                _numSelections = 0;
                // Runs with zero selections. Unless Rules.MinSelections is 0, this sets IsValid
                // false and shows the minimum error.
                Validate();
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Loading...");
            }
        }

        /// <summary>
        /// Both commands' CanExecute reads IsBusy, so each busy change must re-query them.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            RulesCommand.RaiseCanExecuteChanged();
            CreateBetCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Kept incrementally: plus one for each line turned on, minus one for each line turned
        /// off; it is never recounted from the lines. Only LoadCard resets it.
        /// </summary>
        int _numSelections = 0;
        /// <summary>
        /// Also runs for lines cleared automatically by VmCardGame's conflict rules, because those
        /// clears raise the same event. For example, picking a line that clears an older one leaves
        /// the count unchanged: plus one, then minus one.
        /// </summary>
        private void Game_LineSelectedChanged(object sender, VmCardLine cardLine)
        {
            if (cardLine.IsSelected)
                _numSelections++;
            else
                _numSelections--;

            Validate();
        }

        /// <summary>
        /// Checks the range first. Below MinSelections or above MaxSelections, the bet is disabled
        /// and the localized message names the bound. With Min 3, Max 10 and 2 picks, the Min error
        /// shows 3. Within range the message is cleared, and only CardClass.All cards replace it
        /// with the count and odds.
        /// </summary>
        void Validate()
        {
            if (_numSelections < Rules.MinSelections)
            {
                IsValid = false;
                SelectionCountMessage = String.Format(_strings["Card.MinSelectionsError"], Rules.MinSelections);
            }
            else if (_numSelections > Rules.MaxSelections)
            {
                IsValid = false;
                SelectionCountMessage = String.Format(_strings["Card.MaxSelectionsError"], Rules.MaxSelections);
            }
            else
            {
                IsValid = true;
                SelectionCountMessage = null;

                if (Rules.Kind == CardClass.All)
                {
                    // GetOdds returns odds as N to 1 for this count, and the presentation converts
                    // them. With oddsTo1 = 5: To1 shows 5; For1 shows 6, that is 5 to 1 plus the
                    // stake; To2 shows 10; For2 shows 12, that is 10 to 2 plus the two-unit stake.
                    var oddsTo1 = Rules.GetOdds(_numSelections);
                    string s;
                    double odds;
                    switch (Rules.OddsPresentation)
                    {
                        case PayTablePresentation.To1:
                            s = _strings["Card.SelectionsMessageTo1"];
                            odds = oddsTo1;
                            break;
                        case PayTablePresentation.For1:
                            s = _strings["Card.SelectionsMessageFor1"];
                            odds = oddsTo1 + 1;
                            break;
                        case PayTablePresentation.To2:
                            s = _strings["Card.SelectionsMessageTo2"];
                            odds = oddsTo1 * 2;
                            break;
                        case PayTablePresentation.For2:
                            s = _strings["Card.SelectionsMessageFor2"];
                            odds = oddsTo1 * 2 + 2;
                            break;
                        // Any other presentation value is shown as To1.
                        default:
                            s = _strings["Card.SelectionsMessageTo1"];
                            odds = oddsTo1;
                            break;
                    }
                    // The format string receives the selection count as {0} and the converted odds
                    // as {1}.
                    SelectionCountMessage = String.Format(s, _numSelections, odds);
                }
            }
        }
    }

    /// <summary>
    /// One game of a card, which is itself the list of its lines so that groups can enumerate games
    /// and views can bind lines. It also enforces which picks within the game may be held together.
    /// </summary>
    public class VmCardGame : List<VmCardLine>
    {
        readonly CardGame _cardGame;

        public VmCardGame(CardGame cardGame)
        {
            _cardGame = cardGame
                ?? throw new ArgumentNullException(nameof(cardGame));

            // One VmCardLine per CardLine, in the input order; that order decides which line is
            // Selection1 to Selection4.
            foreach (var line in cardGame.Lines)
            {
                var cl = new VmCardLine(this, line);
                cl.PropertyChanged += VmCardLine_PropertyChanged;
                base.Add(cl);
            }
        }

        public string Heading => _cardGame.GameHeading;

        public string Desc => _cardGame.GameDesc;

        public DateTime GameDt => _cardGame.GameDate;

        /// <summary>
        /// Selection1 to Selection4 return the line at index 0 to 3, or null when the game has too
        /// few lines. With two lines, Selection3 and Selection4 are null.
        /// </summary>
        public VmCardLine Selection1
        {
            get
            {
                if (Count < 1)
                    return null;
                return this[0];
            }
        }

        public VmCardLine Selection2
        {
            get
            {
                if (Count < 2)
                    return null;
                return this[1];
            }
        }

        public VmCardLine Selection3
        {
            get
            {
                if (Count < 3)
                    return null;
                return this[2];
            }
        }

        public VmCardLine Selection4
        {
            get
            {
                if (Count < 4)
                    return null;
                return this[3];
            }
        }

        /// <summary>
        /// Raised with the game as sender and the changed line, for both selecting and deselecting.
        /// </summary>
        public event EventHandler<VmCardLine> LineSelectedChanged;

        RelayCommand<VmCardLine> _toggleSelectedCommand;
        public RelayCommand<VmCardLine> ToggleSelectedCommand => _toggleSelectedCommand ?? (_toggleSelectedCommand = new RelayCommand<VmCardLine>(ToggleSelectedCommandExecute));

        /// <summary>
        /// A null parameter is ignored. Toggling goes through the IsSelected setter, so counting
        /// and the conflict rules run as for any other change.
        /// </summary>
        void ToggleSelectedCommandExecute(VmCardLine cardLine)
        {
            if (cardLine == null)
                return;
            cardLine.IsSelected = !cardLine.IsSelected;
        }

        /// <summary>
        /// Only IsSelected changes are forwarded; other property notifications from the lines are
        /// ignored.
        /// </summary>
        private void VmCardLine_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VmCardLine.IsSelected))
                OnLineSelectedChanged(sender as VmCardLine);
        }

        /// <summary>
        /// Notifies listeners first. Then, only when the line was turned on, it checks every other
        /// selected line of this game in two passes, points rules and then the game's hookup flags,
        /// clearing each conflicting older pick. The newly picked line is never cleared. Each clear
        /// re-enters this method through PropertyChanged with an unselected line, which only raises
        /// LineSelectedChanged.
        /// </summary>
        private void OnLineSelectedChanged(VmCardLine cardLine)
        {
            LineSelectedChanged?.Invoke(this, cardLine);

            if (cardLine.IsSelected)
            {
                foreach (var line in this)
                {
                    if (line == cardLine)
                        continue;

                    if (line.IsSelected)
                    {
                        // Two spread picks are kept only when their points sum to more than zero.
                        // With −3 and +3 the sum is 0 and the older pick is cleared; with −3 and
                        // +7 the sum is 4 and both stay.
                        switch (cardLine.Play)
                        {
                            case GamePlay.VSpread:
                            case GamePlay.HSpread:
                                switch (line.Play)
                                {
                                    case GamePlay.VSpread:
                                    case GamePlay.HSpread:
                                        if (cardLine.Points + line.Points <= 0)
                                            line.IsSelected = false;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            // Any other selected Line_Over or Line_Under line is cleared, whatever
                            // its points.
                            case GamePlay.Line_Over:
                            case GamePlay.Line_Under:
                                switch (line.Play)
                                {
                                    case GamePlay.Line_Over:
                                    case GamePlay.Line_Under:
                                        line.IsSelected = false;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case GamePlay.Over:
                                switch (line.Play)
                                {
                                    case GamePlay.Under:
                                        // An over/under pair is kept only when the Under points
                                        // are above the Over points. Otherwise the older pick is
                                        // cleared.
                                        if (line.Points - cardLine.Points <= 0)
                                            line.IsSelected = false;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            // Mirrors the Over case with roles swapped. With Over points 45 and
                            // new Under points 48, the difference 3 keeps both; with Under points
                            // 44, the difference is −1 and the Over is cleared.
                            case GamePlay.Under:
                                switch (line.Play)
                                {
                                    case GamePlay.Over:
                                        if (cardLine.Points - line.Points <= 0)
                                            line.IsSelected = false;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;

                        }

                        // Checked again because the first pass may already have cleared the line.
                        // Each case below ends in continue. A pair with a set
                        // AllowedGameHookupFlags bit stays; an unset bit clears the older pick; a
                        // pairing with no listed rule falls to default and stays.
                        if (line.IsSelected)
                        {
                            // The same flag decides a pair whichever of the two lines is picked
                            // last. For example, VSpread then Over and Over then VSpread both test
                            // VpsOver.
                            switch (cardLine.Play)
                            {
                                case GamePlay.VSpread:
                                    switch (line.Play)
                                    {
                                        case GamePlay.HSpread:
                                            // Even a spread pair that passed the points rule is
                                            // cleared here when VpsHps is not set.
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.VpsHps) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Over:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.VpsOver) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Under:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.VpsUnder) != 0)
                                                continue;
                                            break;
                                        default:
                                            continue;
                                    }
                                    line.IsSelected = false;
                                    continue;

                                case GamePlay.HSpread:
                                    switch (line.Play)
                                    {
                                        case GamePlay.VSpread:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.VpsHps) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Over:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.HpsOver) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Under:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.HpsUnder) != 0)
                                                continue;
                                            break;
                                        default:
                                            continue;
                                    }
                                    line.IsSelected = false;
                                    continue;

                                // A total Over may join Under, either spread, Line_Over,
                                // Line_Under or TeamTotal, each under its own flag.
                                case GamePlay.Over:
                                    switch (line.Play)
                                    {
                                        case GamePlay.Under:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.OverUnder) != 0)
                                                continue;
                                            break;
                                        case GamePlay.VSpread:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.VpsOver) != 0)
                                                continue;
                                            break;
                                        case GamePlay.HSpread:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.HpsOver) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Line_Over:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalO_Line_O) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Line_Under:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalO_Line_U) != 0)
                                                continue;
                                            break;
                                        case GamePlay.TeamTotal:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalO_TeamTotal) != 0)
                                                continue;
                                            break;
                                        default:
                                            continue;
                                    }
                                    line.IsSelected = false;
                                    continue;

                                // Uses the TotalE_ flags for the line and team total pairings,
                                // where the Over case uses TotalO_.
                                case GamePlay.Under:
                                    switch (line.Play)
                                    {
                                        case GamePlay.Over:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.OverUnder) != 0)
                                                continue;
                                            break;
                                        case GamePlay.VSpread:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.VpsUnder) != 0)
                                                continue;
                                            break;
                                        case GamePlay.HSpread:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.HpsUnder) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Line_Over:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalE_Line_O) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Line_Under:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalE_Line_U) != 0)
                                                continue;
                                            break;
                                        case GamePlay.TeamTotal:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalE_TeamTotal) != 0)
                                                continue;
                                            break;
                                        default:
                                            continue;
                                    }
                                    line.IsSelected = false;
                                    continue;

                                // Only pairings with Over and Under are gated; Line_Over with a
                                // spread or team total stays.
                                case GamePlay.Line_Over:
                                    switch (line.Play)
                                    {
                                        case GamePlay.Over:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalO_Line_O) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Under:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalE_Line_O) != 0)
                                                continue;
                                            break;
                                        default:
                                            continue;
                                    }
                                    line.IsSelected = false;
                                    continue;

                                case GamePlay.Line_Under:
                                    switch (line.Play)
                                    {
                                        case GamePlay.Over:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalO_Line_U) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Under:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalE_Line_U) != 0)
                                                continue;
                                            break;
                                        default:
                                            continue;
                                    }
                                    line.IsSelected = false;
                                    continue;

                                // Only Over and Under partners are gated; a TeamTotal with a
                                // spread or another TeamTotal stays.
                                case GamePlay.TeamTotal:
                                    switch (line.Play)
                                    {
                                        case GamePlay.Over:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalO_TeamTotal) != 0)
                                                continue;
                                            break;
                                        case GamePlay.Under:
                                            if ((_cardGame.HookupFlags & AllowedGameHookupFlags.TotalE_TeamTotal) != 0)
                                                continue;
                                            break;
                                        default:
                                            continue;
                                    }
                                    line.IsSelected = false;
                                    continue;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Wraps one CardLine with a selection flag. IsSelected is its only mutable state, and its
    /// change notification drives both the per-game conflict rules and the card's selection count.
    /// </summary>
    public class VmCardLine : GalaSoft.MvvmLight.ObservableObject
    {
        readonly VmCardGame _cardGame;
        readonly CardLine _cardLine;
        bool _isSelected;

        public VmCardLine(VmCardGame cardGame, CardLine cardLine)
        {
            _cardGame = cardGame
                ?? throw new ArgumentNullException(nameof(cardGame));
            _cardLine = cardLine
                ?? throw new ArgumentNullException(nameof(cardLine));

            // Description is set only for spread and total plays; any other play leaves it null.
            switch (_cardLine.Play)
            {
                case GamePlay.VSpread:
                case GamePlay.HSpread:
                    // For game number 7, the text is "7. " followed by the line description and
                    // the spread text from CardLine.PointsToSpread.
                    Description = String.Format("{0}. {1} {2}", _cardLine.GameNumber, _cardLine.Description, CardLine.PointsToSpread(_cardLine.Points));
                    break;
                case GamePlay.Over:
                    Description = String.Format("{0}. OVER {1}", _cardLine.GameNumber, CardLine.PointsToTotal(_cardLine.Points));
                    break;
                case GamePlay.Under:
                    Description = String.Format("{0}. UNDER {1}", _cardLine.GameNumber, CardLine.PointsToTotal(_cardLine.Points));
                    break;
            }
        }

        public VmCardGame CardGame => _cardGame;

        public int GameNumber => _cardLine.GameNumber;

        public string Description { get; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Notifies only on a real change. Assigning the current value raises nothing, so
                // _numSelections is not counted twice.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(nameof(IsSelected));
                }
            }
        }

        public GamePlay Play => _cardLine.Play;

        public float Points => _cardLine.Points;
    }
}
