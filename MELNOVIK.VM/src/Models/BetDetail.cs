/*
 * Wraps one bet leg, combining the game data from a Selection with the server's PotentialBetDetail
 * when there is one, and exposes bindable line, teaser, pitcher and point-buy state. The
 * constructor sets the starting values. TeaserPoints, IsDisabled, IsSold and SelectionErrors have
 * internal setters, and each setter raises change notices for the computed properties that read
 * it. The two commands ask InteractionService for a new point-buy or listed-pitcher choice and
 * pass the answer back through the same setters the constructor uses. CreateSelection turns the
 * current choices back into a Selection, and the two small item classes pair each option with its
 * display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Sports;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Sports;

namespace MELNOVIK.Models
{
    public class BetDetail : VmStgBase
    {
        /// <summary>
        /// Resolved once from the SimpleIoc default container; only the two command handlers use
        /// it, to show the choice dialogs.
        /// </summary>
        private readonly InteractionService _interact;

        /// <summary>
        /// Copied from the Selection and never changed: the game line goes back out in
        /// CreateSelection, and the pitcher names feed the option texts and the Pitchers display.
        /// </summary>
        private readonly string _gameLine;
        private readonly string _vPitch;
        private readonly string _hPitch;

        private string _line;
        private float? _teaserPoints;
        private string _pitchers;
        private IEnumerable<Model.ApiFault2> _selectionErrors = null;
        private bool _hasSelectionErrors = false;
        private bool _hasLineChangeErrors = false;
        private ListedPitcherOptionItem _selectedListedPitcherOption;
        private PointBuyOptionItem _selectedPointBuyOption;
        /// <summary>
        /// Starts true, but the constructor always assigns IsSelected, so this value only decides
        /// whether that first assignment raises change notices.
        /// </summary>
        private bool _isSelected = true;
        private bool _isSold = false;

        /// <summary>
        /// Built on first use by the command getters below.
        /// </summary>
        private RelayCommand _buyPointsCommand;
        private RelayCommand _listedPitchersCommand;

        public BetDetail(PotentialBetDetail detail, Selection selection, bool isSold)
        {
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();

            SelectionKey = SelectionKey.FromSelection(selection);
            Sport = selection.Sport;

            GameOdds = selection.GameOdds;
            GamePoints = selection.GamePoints;
            _gameLine = selection.GameLine;
            GameDt = selection.GameDateTime;

            League = selection.LeagueDesc;
            Heading = selection.Heading;
            Team = selection.Team;

            IsTeasable = selection.IsTeasable;

            _vPitch = selection.VPitch;
            _hPitch = selection.HPitch;

            // With a server detail, the leg starts selected and takes its line, faults and option
            // lists from the detail. Without one, it starts unselected, with the selection's own
            // line and no options.
            if (detail != null)
            {
                IsSelected = true;
                // Line is set before SelectedPointBuyOption because that setter overwrites Line
                // with the chosen option's line; when no option matches PointsPurch, the detail's
                // line stays.
                Line = detail.Line;
                SelectionErrors = detail.Errors;

                if (detail.ListedPitchOptions == null)
                {
                    ListedPitcherOptions = null;
                }
                else
                {
                    // Each option is wrapped with both pitcher names for its text; the item
                    // constructor throws for any value other than Action, Visitor, Home or Both,
                    // so such a value in the list makes this constructor throw too.
                    ListedPitcherOptions = new List<ListedPitcherOptionItem>(
                        detail.ListedPitchOptions.Select(
                        lp => new ListedPitcherOptionItem(lp, _vPitch, _hPitch)));
                    // FirstOrDefault leaves the choice null when no option matches
                    // detail.ListedPitch; when one matches, the setter also fills Pitchers for MLB
                    // games.
                    SelectedListedPitcherOption = ListedPitcherOptions.FirstOrDefault(
                        lpo => lpo.Value == detail.ListedPitch);
                }

                if (detail.PointBuyOptions == null)
                {
                    PointBuyOptions = null;
                }
                else
                {
                    PointBuyOptions = new List<PointBuyOptionItem>(
                        detail.PointBuyOptions.Select(
                        pbo => new PointBuyOptionItem(pbo)));
                    // Matching compares the float point counts with ==, so an option is chosen
                    // only when its Points equals PointsPurch exactly.
                    SelectedPointBuyOption = PointBuyOptions.FirstOrDefault(
                        pbo => pbo.Value.Points == detail.PointsPurch);
                }
            }
            else
            {
                IsSelected = false;
                Line = selection.Line;
                SelectionErrors = null;

                // These assignments repeat the null values the members already hold, so no change
                // notices fire and Pitchers stays null.
                ListedPitcherOptions = null;
                SelectedListedPitcherOption = null;

                PointBuyOptions = null;
                SelectedPointBuyOption = null;
            }

            // Only true changes the field here; that raises the visibility and edit notices and
            // creates both commands through their getters.
            IsSold = isSold;
        }

        internal SelectionKey SelectionKey { get; }
        internal MELNOVIK.Model.Sports.Sport Sport { get; }
        internal int? GameOdds { get; }
        internal float? GamePoints { get; }
        public DateTime GameDt { get; }
        public string League { get; }
        public string Heading { get; }
        public string Team { get; }
        public bool IsTeasable { get; }

        public string Line
        {
            get { return _line; }
            private set { Set(() => Line, ref _line, value); }
        }

        public float? TeaserPoints
        {
            get { return _teaserPoints; }
            // Both teaser texts are computed from this value rather than stored, so they are
            // re-raised along with it.
            internal set
            {
                if (_teaserPoints != value)
                {
                    _teaserPoints = value;
                    RaisePropertyChanged(nameof(TeaserPoints));
                    RaisePropertyChanged(() => TeaserLine);
                    RaisePropertyChanged(() => TeaserAdjustmentExplanation);
                }
            }
        }

        /// <summary>
        /// An unselected or disabled leg shows its plain Line. A selected leg with no game points,
        /// or with missing or zero teaser points, shows null. Spreads add the teaser to GamePoints
        /// and format the sum with a sign, e.g. GamePoints −7 plus TeaserPoints 6 gives −1, shown
        /// as "−1". Totals use FloatToTotal, e.g. Under 45.5 plus 6 gives "UN 51½". Any other play
        /// keeps Line.
        /// </summary>
        public string TeaserLine
        {
            get
            {
                if (!IsSelected || IsDisabled)
                {
                    return Line;
                }
                if (!GamePoints.HasValue || !TeaserPoints.HasValue || TeaserPoints.Value == 0f)
                {
                    return null;
                }
                string teaserLine = Line;
                switch (SelectionKey.Play)
                {
                    case GamePlay.HSpread:
                    case GamePlay.VSpread:
                        teaserLine = FloatToPoints(GamePoints.Value + TeaserPoints.Value, true, true);
                        break;
                    case GamePlay.Over:
                        teaserLine = FloatToTotal(GamePoints.Value + TeaserPoints.Value, true);
                        break;
                    case GamePlay.Under:
                        teaserLine = FloatToTotal(GamePoints.Value + TeaserPoints.Value, false);
                        break;
                }
                return teaserLine;
            }
        }

        /// <summary>
        /// Returns null whenever TeaserLine would be plain or null. Otherwise it combines Line with
        /// the teaser amount written with ASCII decimals and no sign, so 6.5 prints "6.5" and −6
        /// prints "6".
        /// </summary>
        public string TeaserAdjustmentExplanation
        {
            get
            {
                if (!IsSelected || IsDisabled || !GamePoints.HasValue || !TeaserPoints.HasValue || TeaserPoints.Value == 0f)
                {
                    return null;
                }
                string teaserAdjusmentText = FloatToPoints(TeaserPoints.Value, false, false);
                return "Game line " + Line + ", teaser adjusment " + teaserAdjusmentText;
            }
        }

        /// <summary>
        /// Filled only by the SelectedListedPitcherOption setter; it is null outside MLB or when no
        /// option is chosen.
        /// </summary>
        public string Pitchers
        {
            get { return _pitchers; }
            private set { Set(() => Pitchers, ref _pitchers, value); }
        }

        #region Selection Errors

        public IEnumerable<Model.ApiFault2> SelectionErrors
        {
            get { return _selectionErrors; }
            // Recomputes both flags in one pass over the sequence: any element sets
            // HasSelectionErrors, and any element with reason LineChanged sets
            // HasLineChangeErrors; null or an empty sequence clears both.
            internal set
            {
                if (!object.Equals(_selectionErrors, value))
                {
                    _selectionErrors = value;
                    RaisePropertyChanged(nameof(SelectionErrors));

                    bool hasSelectionErrors = false;
                    bool hasLineChangeErrors = false;
                    if (SelectionErrors != null)
                    {
                        foreach (Model.ApiFault2 error in SelectionErrors)
                        {
                            hasSelectionErrors = true;
                            if (error.Reason == Model.ApiFaultReason.LineChanged)
                            {
                                hasLineChangeErrors = true;
                            }
                        }
                    }
                    HasSelectionErrors = hasSelectionErrors;
                    HasLineChangeErrors = hasLineChangeErrors;
                }
            }
        }

        public bool HasSelectionErrors
        {
            get { return _hasSelectionErrors; }
            private set { Set(() => HasSelectionErrors, ref _hasSelectionErrors, value); }
        }

        public bool HasLineChangeErrors
        {
            get { return _hasLineChangeErrors; }
            private set { Set(() => HasLineChangeErrors, ref _hasLineChangeErrors, value); }
        }

        #endregion

        #region Listed Pitchers

        /// <summary>
        /// Null when the detail had no options; assigned only in the constructor, so the property
        /// never points to another list afterwards.
        /// </summary>
        public List<ListedPitcherOptionItem> ListedPitcherOptions { get; }

        /// <summary>
        /// Editing needs more than one option, both pitcher names and an unsold leg; only the
        /// IsSold setter raises a change notice for this value.
        /// </summary>
        public bool CanEditListedPitcherOptions
        {
            get
            {
                return (
                    ListedPitcherOptions != null &&
                    ListedPitcherOptions.Count > 1 &&
                    !string.IsNullOrEmpty(_hPitch) &&
                    !string.IsNullOrEmpty(_vPitch) &&
                    !IsSold);
            }
        }

        public ListedPitcherOptionItem SelectedListedPitcherOption
        {
            get { return _selectedListedPitcherOption; }
            set
            {
                if (_selectedListedPitcherOption != value)
                {
                    _selectedListedPitcherOption = value;
                    RaisePropertyChanged(nameof(SelectedListedPitcherOption));
                    // Pitcher text is shown only for MLB; any other sport, or a cleared choice,
                    // blanks it.
                    if (Sport != Model.Sports.Sport.MLB || SelectedListedPitcherOption == null)
                    {
                        Pitchers = null;
                    }
                    else
                    {
                        Pitchers = CalculatePitcherDisplayText(SelectedListedPitcherOption.Value, _vPitch, _hPitch);
                    }
                }
            }
        }

        #endregion

        #region Point Buy Options

        public List<PointBuyOptionItem> PointBuyOptions { get; }

        public bool CanEditPointBuyOptions
        {
            // Like the pitcher case, this needs more than one option and an unsold leg.
            get { return PointBuyOptions != null && PointBuyOptions.Count > 1 && !IsSold; }
        }

        public PointBuyOptionItem SelectedPointBuyOption
        {
            get { return _selectedPointBuyOption; }
            set
            {
                if (_selectedPointBuyOption != value)
                {
                    _selectedPointBuyOption = value;
                    RaisePropertyChanged(nameof(SelectedPointBuyOption));
                    // A null choice leaves Line unchanged; otherwise Line takes the option's line,
                    // which is how buying points changes the displayed line.
                    if (_selectedPointBuyOption != null)
                    {
                        Line = _selectedPointBuyOption.Value.Line;
                    }
                }
            }
        }

        #endregion

        #region Other Options

        /// <summary>
        /// Has no change notice of its own; the teaser texts read it but are re-raised only by the
        /// IsSelected and TeaserPoints setters.
        /// </summary>
        public bool IsDisabled { get; internal set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    if (value && IsDisabled)
                    {
                        // selecting a disabled bet has no affect.
                        return;
                    }
                    // IsVisible and both teaser texts read IsSelected, so their notices follow.
                    _isSelected = value;
                    RaisePropertyChanged(nameof(IsSelected));
                    RaisePropertyChanged(() => IsVisible);
                    RaisePropertyChanged(() => TeaserLine);
                    RaisePropertyChanged(() => TeaserAdjustmentExplanation);
                }
            }
        }

        public bool IsSold
        {
            get { return _isSold; }
            internal set
            {
                if (_isSold != value)
                {
                    _isSold = value;
                    RaisePropertyChanged(nameof(IsSold));
                    RaisePropertyChanged(() => IsVisible);
                    RaisePropertyChanged(() => CanEditPointBuyOptions);
                    RaisePropertyChanged(() => CanEditListedPitcherOptions);
                    // Both commands' CanExecute read CanEdit values that depend on IsSold, so
                    // bound controls are told to query them again.
                    BuyPointsCommand.RaiseCanExecuteChanged();
                    ListedPitchersCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// A sold leg stays visible only while selected; an unsold leg is always visible.
        /// </summary>
        public bool IsVisible { get { return !IsSold || IsSelected; } }

        #endregion

        #region Commands

        public RelayCommand BuyPointsCommand
        {
            get
            {
                return _buyPointsCommand ?? (_buyPointsCommand = new RelayCommand(
                    BuyPointsCommandExecute,
                    BuyPointsCommandCanExecute));
            }
        }

        private bool BuyPointsCommandCanExecute()
        {
            return CanEditPointBuyOptions;
        }

        /// <summary>
        /// Declared async void so it can serve as the RelayCommand action. A null result from the
        /// dialog leaves the current option; any other result goes through the setter, which also
        /// updates Line.
        /// </summary>
        private async void BuyPointsCommandExecute()
        {
            PointBuyOptionItem option = await _interact.QueryBuyPoints(PointBuyOptions);
            if (option == null)
            {
                return;
            }
            SelectedPointBuyOption = option;
        }

        public RelayCommand ListedPitchersCommand
        {
            get
            {
                return _listedPitchersCommand ?? (_listedPitchersCommand = new RelayCommand(
                    ListedPitchersCommandExecute,
                    ListedPitchersCommandCanExecute));
            }
        }

        private bool ListedPitchersCommandCanExecute()
        {
            return CanEditListedPitcherOptions;
        }

        /// <summary>
        /// Follows the same flow as the point-buy handler; a chosen option updates Pitchers through
        /// the setter.
        /// </summary>
        private async void ListedPitchersCommandExecute()
        {
            ListedPitcherOptionItem option = await _interact.QueryListedPitchers(ListedPitcherOptions);
            if (option == null)
            {
                return;
            }
            SelectedListedPitcherOption = option;
        }

        #endregion

        /// <summary>
        /// Returns null for NoAction or when either name is empty. Otherwise it marks each side as
        /// listed or action: with vpitch A and hpitch B, Home gives "A (action) vs. B (listed)",
        /// Both marks both sides listed, and Action marks both as action.
        /// </summary>
        public static string CalculatePitcherDisplayText(ListedPitcher listedPitcher, string vpitch, string hpitch)
        {
            if (listedPitcher == ListedPitcher.NoAction || string.IsNullOrEmpty(vpitch) || string.IsNullOrEmpty(hpitch))
            {
                return null;
            }
            var pitchers = new StringBuilder();
            pitchers.Append(vpitch);
            if (listedPitcher == ListedPitcher.Visitor || listedPitcher == ListedPitcher.Both)
            {
                pitchers.Append(" (listed)");
            }
            else
            {
                pitchers.Append(" (action)");
            }
            pitchers.Append(" vs. " + hpitch);
            if (listedPitcher == ListedPitcher.Home || listedPitcher == ListedPitcher.Both)
            {
                pitchers.Append(" (listed)");
            }
            else
            {
                pitchers.Append(" (action)");
            }
            return pitchers.ToString();
        }

        /// <summary>
        /// A value within 0.0001 of 999999 yields null, and a value near zero yields "PK" whatever
        /// the flags. Otherwise the sign is optional, uses the "−" character, and the whole part is
        /// left out when it is zero. Only the fractions .25, .5 and .75 are written: −3.5 gives
        /// "−3½", 0.5 gives "+½", and 3.1 gives "+3" because the .1 is dropped.
        /// </summary>
        internal static string FloatToPoints(float value, bool useFractionChar = true, bool showSignChar = true)
        {
            if (Math.Abs(value - 999999f) < 0.0001)
            {
                return null;
            }
            if (Math.Abs(value) < 0.0001)
            {
                return "PK";
            }

            float absolutePoints = Math.Abs(value);
            // The cast truncates the absolute value, so the sign is handled only by the
            // showSignChar branch.
            int integerPoints = (int)absolutePoints;
            float fractionalPoints = absolutePoints % 1f;

            string points = string.Empty;

            if (showSignChar)
            {
                points += (value > 0f) ? "+" : "−";
            }
            if (integerPoints != 0)
            {
                points += integerPoints;
            }
            if (Math.Abs(fractionalPoints - 0.5f) < 0.0001)
            {
                if (useFractionChar)
                {
                    points += "½";
                }
                else
                {
                    points += ".5";
                }
            }
            else if (Math.Abs(fractionalPoints - 0.25f) < 0.0001)
            {
                if (useFractionChar)
                {
                    points += "¼";
                }
                else
                {
                    points += ".25";
                }
            }
            else if (Math.Abs(fractionalPoints - 0.75f) < 0.0001)
            {
                if (useFractionChar)
                {
                    points += "¾";
                }
                else
                {
                    points += ".75";
                }
            }

            return points;
        }

        /// <summary>
        /// Works like FloatToPoints, but prefixes "OV " or "UN ", always uses fraction characters
        /// and returns null rather than "PK" for zero. The sign of value is dropped, so 45.5 and
        /// −45.5 both give "OV 45½" for an over.
        /// </summary>
        internal static string FloatToTotal(float value, bool overNotUnder)
        {
            if (Math.Abs(value - 999999f) < 0.0001)
            {
                return null;
            }
            if (Math.Abs(value) < 0.0001)
            {
                return null;
            }

            float absolutePoints = Math.Abs(value);
            int integerPoints = (int)absolutePoints;
            float fractionalPoints = absolutePoints % 1f;

            string points = overNotUnder ? "OV " : "UN ";
            if (integerPoints != 0)
            {
                points += integerPoints;
            }
            if (Math.Abs(fractionalPoints - 0.5f) < 0.0001)
            {
                points += "½";
            }
            else if (Math.Abs(fractionalPoints - 0.25f) < 0.0001)
            {
                points += "¼";
            }
            else if (Math.Abs(fractionalPoints - 0.75f) < 0.0001)
            {
                points += "¾";
            }

            return points;
        }

        /// <summary>
        /// Rebuilds a Selection from the stored key and game values plus the current choices.
        /// ListedPitch and PointsPurch are assigned only when an option is chosen; otherwise
        /// Selection keeps its own values.
        /// </summary>
        internal Selection CreateSelection()
        {
            var selection = new Selection
            {
                GameId = SelectionKey.GameId,
                Sport = this.Sport,
                Play = SelectionKey.Play,
                TntTeamNum = SelectionKey.TntTeamNum,
                GameOdds = this.GameOdds,
                GamePoints = this.GamePoints,
                GameLine = this._gameLine,
            };
            if (this.SelectedListedPitcherOption != null)
            {
                selection.ListedPitch = this.SelectedListedPitcherOption.Value;
            }
            if (this.SelectedPointBuyOption != null)
            {
                selection.PointsPurch = this.SelectedPointBuyOption.Value.Points;
            }
            return selection;
        }
    }

    /// <summary>
    /// Keeps the raw value, which is compared with the detail's listed pitch, next to its menu
    /// text, which names the pitcher for the one-side choices.
    /// </summary>
    public class ListedPitcherOptionItem
    {
        public ListedPitcherOptionItem(ListedPitcher value, string vpitch, string hpitch)
        {
            Value = value;
            switch (value)
            {
                case ListedPitcher.Action:
                    Text = "Action";
                    break;
                case ListedPitcher.Visitor:
                    Text = "List " + vpitch;
                    break;
                case ListedPitcher.Home:
                    Text = "List " + hpitch;
                    break;
                case ListedPitcher.Both:
                    Text = "List Both";
                    break;
                default:
                    // NoAction and any value outside the four cases above end up here.
                    throw new InvalidOperationException(string.Format("Invalid ListedPitcher value: {0}", value));
            }
        }

        public ListedPitcher Value { get; private set; }
        public string Text { get; private set; }
    }

    public class PointBuyOptionItem
    {
        public PointBuyOptionItem(PointBuyOption option)
        {
            Value = option;
            // Zero points reads "Buy none"; any other amount prints the float through
            // string.Format, followed by the option's line.
            if (option.Points == 0f)
            {
                Text = "Buy none, " + option.Line;
            }
            else
            {
                Text = string.Format("Buy {0}, {1}", option.Points, option.Line);
            }
        }

        public PointBuyOption Value { get; private set; }
        public string Text { get; private set; }
    }
}
