/*
 * Holds the display state of one live game: its teams, start time, live progress and the one prop
 * picked as its principal market line. The constructor copies the game's identity and names.
 * UpdateGame refreshes the names and start time, UpdateGameProgress turns a GameProgress snapshot
 * into scores and two status texts for each sport, and RemoveGameProgress clears the common
 * progress fields. The principal market props live in one list that internal methods set, add to,
 * update and remove from; each of those calls then runs ChoosePrincipalProp to pick PrincipalProp.
 * Setters raise PropertyChanged only when the value really changes, and they also raise it for the
 * computed properties that depend on them.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Live;
using MELNOVIK.Platform;
using EVROLIN.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELNOVIK.ViewModels.Live
{
    public class VmGame : ViewModelBase
    {
        /// <summary>
        /// Category string passed to the logger for the soccer debug line in UpdateGameProgress.
        /// </summary>
        private const string Tag = "VmGame";

        /// <summary>
        /// Resolved from the SimpleIoc container in the constructor; only the soccer branch of
        /// UpdateGameProgress uses it.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Kept in local time: both the constructor and UpdateGame convert the incoming start to
        /// TimeZoneInfo.Local.
        /// </summary>
        private DateTime _start;
        private string _awayTeam;
        private string _awayShort;
        private string _homeTeam;
        private string _homeShort;

        private int _sportId;

        private GameProgressType _progressType;
        private GameProgressStatus _status;
        private string _statusText1;
        private string _statusText2;
        private int? _awayScore;
        private int? _homeScore;
        private int _tennisCurrentSet;
        private int? _tennisSetAwayScore;
        private int? _tennisSetHomeScore;
        private string _tennisGameAwayScore;
        private string _tennisGameHomeScore;
        private Serving? _serving;
        
        /// <summary>
        /// -1 means there is no outs count to show. The baseball branch resets it to -1 everywhere
        /// except the top or bottom of an inning that has a known outs value.
        /// </summary>
        private int _baseballOuts = -1;

        private VmProp _principalProp;
        /// <summary>
        /// Null until the first set or add; ChoosePrincipalProp treats null the same as an empty
        /// list.
        /// </summary>
        private List<VmProp> _principalMarketProps;

        /// <summary>
        /// The logger is resolved before the arguments are checked, so the container must be ready
        /// even when the call throws. Fields are written directly here, so construction raises no
        /// PropertyChanged.
        /// </summary>
        public VmGame(Game game, VmLeague league)
        {
            _logger = SimpleIoc.Default.GetInstance<ILogger>();

            if (game == null) throw new ArgumentNullException(nameof(game));
            League = league ?? throw new ArgumentNullException(nameof(league));

            GameId = game.GameID;
            _start = TimeZoneInfo.ConvertTime(game.Start, TimeZoneInfo.Local);
            _awayTeam = game.AwayTeam;
            _awayShort = game.AwayShort;
            _homeTeam = game.HomeTeam;
            _homeShort = game.HomeShort;
            // game.League must be non-null; its SportID is read without a check.
            _sportId = game.League.SportID;
        }

        public VmLeague League { get; }
        public int GameId { get; }
        public DateTime Start
        {
            get => _start;
            // The equality guard keeps a repeated update with the same data from refreshing
            // bindings. The other settable properties below follow the same pattern.
            private set
            {
                if (_start == value)
                    return;
                _start = value;
                RaisePropertyChanged();
            }
        }
        
        public string AwayTeam
        {
            get => _awayTeam;
            private set
            {
                if (_awayTeam == value)
                    return;
                _awayTeam = value;
                RaisePropertyChanged();
            }
        }
        public string AwayShort
        {
            get => _awayShort;
            private set
            {
                if (_awayShort == value)
                    return;
                _awayShort = value;
                RaisePropertyChanged();
            }
        }

        public string HomeTeam
        {
            get => _homeTeam;
            private set
            {
                if (_homeTeam == value)
                    return;
                _homeTeam = value;
                RaisePropertyChanged();
            }
        }
        public string HomeShort
        {
            get => _homeShort;
            private set
            {
                if (_homeShort == value)
                    return;
                _homeShort = value;
                RaisePropertyChanged();
            }
        }

        public int SportId
        {
            get => _sportId;
            private set
            {
                if (_sportId == value)
                    return;

                _sportId = value;
                RaisePropertyChanged();
            }
        }

        public GameProgressType ProgressType
        {
            get => _progressType;
            private set
            {
                if (_progressType == value)
                    return;
                _progressType = value;
                RaisePropertyChanged();
            }
        }

        public GameProgressStatus Status
        {
            get => _status;
            // IsNotStarted and IsStarted are computed from _status, so they are raised here as
            // well.
            private set
            {
                if (_status == value)
                    return;
                _status = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => IsNotStarted);
                RaisePropertyChanged(() => IsStarted);
            }
        }

        public bool IsNotStarted => _status == GameProgressStatus.NotStarted;
        /// <summary>
        /// Unknown counts as neither started nor not started. For example, after RemoveGameProgress
        /// both flags are false.
        /// </summary>
        public bool IsStarted => _status != GameProgressStatus.Unknown && _status != GameProgressStatus.NotStarted;

        public string StatusText1
        {
            get => _statusText1;
            private set
            {
                if (_statusText1 == value)
                    return;
                _statusText1 = value;
                RaisePropertyChanged();
            }
        }

        public string StatusText2
        {
            get => _statusText2;
            private set
            {
                if (_statusText2 == value)
                    return;
                _statusText2 = value;
                RaisePropertyChanged();
            }
        }

        public int? AwayScore
        {
            get => _awayScore;
            private set
            {
                if (_awayScore == value)
                    return;
                _awayScore = value;
                RaisePropertyChanged();
            }
        }

        public int? HomeScore
        {
            get => _homeScore;
            private set
            {
                if (_homeScore == value)
                    return;
                _homeScore = value;
                RaisePropertyChanged();
            }
        }

        public int TennisCurrentSet
        {
            get => _tennisCurrentSet;
            private set
            {
                if (_tennisCurrentSet == value)
                    return;
                _tennisCurrentSet = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => HasTennisCurrentSet);
            }
        }

        /// <summary>
        /// 0 stands for no set in progress; the tennis branch sets it for Final and for every
        /// non-set status.
        /// </summary>
        public bool HasTennisCurrentSet => TennisCurrentSet != 0;

        public int? TennisSetAwayScore
        {
            get => _tennisSetAwayScore;
            private set
            {
                if (_tennisSetAwayScore == value)
                    return;
                _tennisSetAwayScore = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => TennisCurrentGame);
            }
        }

        public int? TennisSetHomeScore
        {
            get => _tennisSetHomeScore;
            private set
            {
                if (_tennisSetHomeScore == value)
                    return;
                _tennisSetHomeScore = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => TennisCurrentGame);
            }
        }

        /// <summary>
        /// Games already won in the set by both sides, plus one. For example, a set score of 3-2
        /// gives game 6. It is null if either side is unknown, and both set-score setters raise it.
        /// </summary>
        public int? TennisCurrentGame =>
            TennisSetAwayScore != null && TennisSetHomeScore != null 
            ? TennisSetAwayScore.Value + TennisSetHomeScore.Value + 1 
            : (int?)null;

        public string TennisGameAwayScore
        {
            get => _tennisGameAwayScore;
            private set
            {
                if (_tennisGameAwayScore == value)
                    return;
                _tennisGameAwayScore = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => HasTennisGameScore);
            }
        }

        public string TennisGameHomeScore
        {
            get => _tennisGameHomeScore;
            private set
            {
                if (_tennisGameHomeScore == value)
                    return;
                _tennisGameHomeScore = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => HasTennisGameScore);
            }
        }

        /// <summary>
        /// An empty string still counts as present, so "AD" paired with an empty string keeps this
        /// true.
        /// </summary>
        public bool HasTennisGameScore => TennisGameAwayScore != null && TennisGameHomeScore != null;

        public int BaseballOuts
        {
            get => _baseballOuts;
            private set
            {
                if (_baseballOuts == value)
                    return;
                _baseballOuts = value;
                RaisePropertyChanged();
            }
        }

        public Serving? Serving
        {
            get => _serving;
            private set
            {
                if (_serving == value)
                    return;
                _serving = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => IsAwayServing);
                RaisePropertyChanged(() => IsHomeServing);
            }
        }

        /// <summary>
        /// Both serving flags are false while Serving is null.
        /// </summary>
        public bool IsAwayServing => Serving == Model.Live.Serving.Away;
        public bool IsHomeServing => Serving == Model.Live.Serving.Home;

        /// <summary>
        /// Assigning the prop already held returns early. After a real change, if the old and new
        /// props are both non-null and in the same market, a bet-slip bet on the old prop is moved
        /// to the new one.
        /// </summary>
        public VmProp PrincipalProp
        {
            get => _principalProp;
            private set
            {
                if (_principalProp == value)
                    return;

                // Captured before the field is overwritten so the bet slip can be matched against
                // the old prop's id.
                var prevProp = _principalProp;

                _principalProp = value;
                RaisePropertyChanged();

                // Changes to or from null, or across markets, leave the bet slip alone.
                if (prevProp != null && _principalProp != null && prevProp.Market.Equals(_principalProp.Market))
                {
                    // Resolved from the container on each switch; only a bet whose PropId equals
                    // the old prop's is switched.
                    var vmBetSlip = SimpleIoc.Default.GetInstance<VmLiveBetSlip>();
                    if (vmBetSlip.Bet != null && vmBetSlip.Bet.PropId == prevProp.PropId)
                    {
                        vmBetSlip.SwitchMostBalanced(_principalProp);
                    }
                }
            }
        }

        /// <summary>
        /// GameId and League are not touched. Each value goes through its setter, so only the
        /// fields that changed notify.
        /// </summary>
        internal void UpdateGame(Game game)
        {
            Start = TimeZoneInfo.ConvertTime(game.Start, TimeZoneInfo.Local);
            AwayTeam = game.AwayTeam;
            AwayShort = game.AwayShort;
            HomeTeam = game.HomeTeam;
            HomeShort = game.HomeShort;
            SportId = game.League.SportID;
        }

        /// <summary>
        /// Sets the common fields first, then the sport-specific ones. An unlisted ProgressType
        /// throws only after the common fields are already assigned. None and Round leave both
        /// status texts as they were.
        /// </summary>
        internal void UpdateGameProgress(GameProgress gp)
        {
            ProgressType = gp.ProgressType;
            Status = gp.Status;
            AwayScore = gp.AwayScore;
            HomeScore = gp.HomeScore;
            Serving = gp.Serving;

            switch (gp.ProgressType)
            {
                case GameProgressType.Soccer:
                    
                    _logger.Debug(Tag, $@"GameID={gp.GameID}, Status={gp.Status}, " +
                                       $@"StatusText1={gp.StatusText1}, " +
                                       $@"StatusText2={gp.StatusText2}");

                    // The regulation limit is 45 minutes in H1 and 90 in H2, and TimeSpan.MaxValue
                    // otherwise, so time outside a half is never split. For example, H1 at 47:12
                    // gives "45'" and "+2:12", while H2 at 63:05 gives "63:05" and a null second
                    // text.
                    if (gp.MatchTime != null)
                    {
                        var matchTime = gp.Status == GameProgressStatus.H1 ? TimeSpan.FromMinutes(45)
                                   : gp.Status == GameProgressStatus.H2 ? TimeSpan.FromMinutes(90)
                                   : TimeSpan.MaxValue;

                        if (gp.MatchTime > matchTime)
                        {
                            // Hours*60+Minutes yields 45 or 90 for the two limits.
                            StatusText1 = $"{matchTime.Hours * 60 + matchTime.Minutes}'";
                            StatusText2 = "+" + TimeSpanToMinSec(gp.MatchTime.Value - matchTime);
                        }
                        else
                        {
                            StatusText1 = TimeSpanToMinSec(gp.MatchTime.Value);
                            StatusText2 = null;
                        }
                    }
                    else
                    {
                        // Without a match time, the texts from the progress feed are shown as they
                        // are.
                        StatusText1 = gp.StatusText1;
                        StatusText2 = gp.StatusText2;
                    }
                    break;

                case GameProgressType.Baseball:
                    
                    // With an inning, Top and Bot show the ball-strike count and the outs (-1 when
                    // Outs is null), while Mid and End clear both. Any other status with an inning
                    // has no case, so the texts and outs keep their earlier values.
                    if (gp.Inning != null)
                    {
                        switch (gp.Status)
                        {
                            case GameProgressStatus.InningTop:
                                StatusText1 = "Top " + gp.Inning.Value;
                                StatusText2 = gp.BSCount;
                                BaseballOuts = gp.Outs ?? -1;
                                break;
                            case GameProgressStatus.InningMid:
                                StatusText1 = "Mid " + gp.Inning.Value;
                                StatusText2 = null;
                                BaseballOuts = -1;
                                break;
                            case GameProgressStatus.InningBot:
                                StatusText1 = "Bot " + gp.Inning.Value;
                                StatusText2 = gp.BSCount;
                                BaseballOuts = gp.Outs ?? -1;
                                break;
                            case GameProgressStatus.InningEnd:
                                StatusText1 = "End " + gp.Inning.Value;
                                StatusText2 = null;
                                BaseballOuts = -1;
                                break;
                        }
                    }
                    else
                    {
                        // Without an inning, the feed texts are used and the outs indicator is
                        // hidden.
                        StatusText1 = gp.StatusText1;
                        StatusText2 = gp.StatusText2;
                        BaseballOuts = -1;
                    }
                    break;

                // These types only copy the texts; the tennis fields and BaseballOuts are left as
                // they were.
                case GameProgressType.Hockey:
                case GameProgressType.Quarters:
                    StatusText1 = gp.StatusText1;
                    StatusText2 = gp.StatusText2;
                    break;

                case GameProgressType.Tennis:
                    
                    // Maps the set status to a label and a set number. Final sets the number to 0;
                    // any other status also sets 0 but keeps the previous StatusText1. StatusText2
                    // is never written in this branch.
                    switch (gp.Status)
                    {
                        case GameProgressStatus.Set1:
                            StatusText1 = "1st Set";
                            TennisCurrentSet = 1;
                            break;
                        case GameProgressStatus.Set2:
                            StatusText1 = "2nd Set";
                            TennisCurrentSet = 2;
                            break;
                        case GameProgressStatus.Set3:
                            StatusText1 = "3rd Set";
                            TennisCurrentSet = 3;
                            break;
                        case GameProgressStatus.Set4:
                            StatusText1 = "4th Set";
                            TennisCurrentSet = 4;
                            break;
                        case GameProgressStatus.Set5:
                            StatusText1 = "5th Set";
                            TennisCurrentSet = 5;
                            break;
                        case GameProgressStatus.Set6:
                            StatusText1 = "6th Set";
                            TennisCurrentSet = 6;
                            break;
                        case GameProgressStatus.Set7:
                            StatusText1 = "7th Set";
                            TennisCurrentSet = 7;
                            break;
                        case GameProgressStatus.Final:
                            StatusText1 = "Final";
                            TennisCurrentSet = 0;
                            break;
                        default:
                            TennisCurrentSet = 0;
                            break;
                    }

                    if (TennisCurrentSet != 0)
                    {
                        // Picks the period whose number equals the current set. If there is none,
                        // both set scores become null. gp.Periods must be non-null whenever a set
                        // is in progress.
                        var currentSetProgress = gp.Periods.FirstOrDefault(p => p.Period == TennisCurrentSet);
                        TennisSetAwayScore = currentSetProgress?.AwayScore;
                        TennisSetHomeScore = currentSetProgress?.HomeScore;
                    }
                    else
                    {
                        TennisSetAwayScore = null;
                        TennisSetHomeScore = null;
                    }

                    // A value of 50 on either side is shown as "AD", with the other side blank;
                    // the away side is checked first.
                    if (gp.AwayScore2 != null && gp.HomeScore2 != null)
                    {
                        if (gp.AwayScore2 == 50)
                        {
                            TennisGameAwayScore = "AD";
                            TennisGameHomeScore = string.Empty;
                        }
                        else if (gp.HomeScore2 == 50)
                        {
                            TennisGameAwayScore = string.Empty;
                            TennisGameHomeScore = "AD";
                        }
                        else
                        {
                            // Otherwise the raw numbers are shown, for example 30 and 15 become
                            // "30" and "15".
                            TennisGameAwayScore = gp.AwayScore2.Value.ToString();
                            TennisGameHomeScore = gp.HomeScore2.Value.ToString();
                        }
                    }
                    else
                    {
                        // If either side is missing, both are cleared so that HasTennisGameScore
                        // turns false.
                        TennisGameAwayScore = null;
                        TennisGameHomeScore = null;
                    }

                    break;

                case GameProgressType.None:
                case GameProgressType.Round:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Counts minutes as Hours*60+Minutes, so any Days part is dropped, and seconds as two
        /// digits. For example, 1:05:07 becomes "65:07".
        /// </summary>
        private string TimeSpanToMinSec(TimeSpan ts)
        {
            return ts.Hours * 60 + ts.Minutes + ":" + ts.ToString("ss");
        }

        /// <summary>
        /// Clears only the common progress fields; the tennis fields, BaseballOuts and Serving keep
        /// their last values.
        /// </summary>
        internal void RemoveGameProgress()
        {
            ProgressType = GameProgressType.None;
            Status = GameProgressStatus.Unknown;
            AwayScore = null;
            HomeScore = null;
            StatusText1 = null;
            StatusText2 = null;
        }


        /// <summary>
        /// Stores the caller's list reference rather than a copy, so changes made through the other
        /// methods affect that same list. Each prop gets this game attached. Passing null empties
        /// the selection.
        /// </summary>
        internal void SetPrincipalMarketProps(List<VmProp> props)
        {
            _principalMarketProps = props;

            if (_principalMarketProps != null)
            {
                foreach (var vmProp in _principalMarketProps)
                {
                    vmProp.SetOrUpdateGame(this);
                }
            }

            ChoosePrincipalProp();
        }

        /// <summary>
        /// Creates the list on first use. There is no check for an existing PropId, so adding the
        /// same id twice gives two entries.
        /// </summary>
        internal void AddPrincipalMarketProp(VmProp prop)
        {
            if (prop == null)
                throw new ArgumentNullException(nameof(prop));

            prop.SetOrUpdateGame(this);

            if (_principalMarketProps == null)
            {
                _principalMarketProps = new List<VmProp>();
            }

            _principalMarketProps.Add(prop);

            ChoosePrincipalProp();
        }

        /// <summary>
        /// Only the first prop with the matching id is updated. The principal choice is rerun even
        /// when no prop matched.
        /// </summary>
        internal void UpdatePrincipalMarketProp(Prop prop)
        {
            var vmProp = _principalMarketProps?.FirstOrDefault(p => p.PropId == prop.PropID);
            vmProp?.UpdateProp(prop);

            ChoosePrincipalProp();
        }

        internal void UpdatePrincipalMarketPropOutcome(PropSelection outcome)
        {
            var vmProp = _principalMarketProps?.FirstOrDefault(p => p.PropId == outcome.PropID);
            vmProp?.AddOrUpdateOutcome(outcome);

            ChoosePrincipalProp();
        }

        /// <summary>
        /// An unknown id changes nothing and does not rerun the choice.
        /// </summary>
        internal void RemovePrincipalMarketProp(int propId)
        {
            var vmProp = _principalMarketProps?.FirstOrDefault(p => p.PropId == propId);
            if (vmProp != null)
            {
                _principalMarketProps.Remove(vmProp);
                ChoosePrincipalProp();
            }
        }

        /// <summary>
        /// With no props the result is null, and a single prop is taken whatever its status. With
        /// more, the first prop's market decides how to choose, so the list is expected to hold a
        /// single market.
        /// </summary>
        private void ChoosePrincipalProp()
        {
            if (_principalMarketProps == null || _principalMarketProps.Count == 0)
            {
                PrincipalProp = null;
            }
            else if (_principalMarketProps.Count == 1)
            {
                PrincipalProp = _principalMarketProps[0];
            }
            else
            {
                var market = _principalMarketProps[0].Market;

                // For points handicaps, props are grouped by their InstanceKey parsed as an
                // integer (int.Parse throws on non-numeric keys) and taken in ascending order.
                // Each group yields its only active prop, or the most balanced of its active
                // props. A group with no active prop yields the most balanced of the whole list,
                // not of the group. The first active pick wins, otherwise the first pick. For
                // example, if key 3 has no active props and key 5 has one, that key-5 prop is
                // chosen.
                if (market.Equals(new MarketID(SportType.Tennis, MarketType.Handicap, MatchSegment.Points)))
                {
                    var propsByFirstWinningTo = _principalMarketProps.GroupBy(prop => int.Parse(prop.InstanceKey))
                                                                     .OrderBy    (group => group.Key);

                    var mostBalancedByFirstWinningTo = new List<VmProp>();

                    foreach (var group in propsByFirstWinningTo)
                    {
                        var activeProps = group.Where(p => p.PropStatus == PropStatus.Active).ToList();
                        if (activeProps.Count == 0)
                        {
                            mostBalancedByFirstWinningTo.Add(VmProp.MostBalanced(_principalMarketProps));
                        }
                        else if (activeProps.Count == 1)
                        {
                            mostBalancedByFirstWinningTo.Add(activeProps[0]);
                        }
                        else
                        {
                            mostBalancedByFirstWinningTo.Add(VmProp.MostBalanced(activeProps));
                        }
                    }

                    PrincipalProp = mostBalancedByFirstWinningTo.FirstOrDefault(p => p.PropStatus == PropStatus.Active)
                                 ?? mostBalancedByFirstWinningTo.FirstOrDefault();
                }
                else if (market.Equals(new MarketID(SportType.Tennis, MarketType.Handicap, MatchSegment.Games)))
                {
                    // Same selection as for points, with groups keyed and ordered by
                    // SetGameNum.Parse of the InstanceKey.
                    var propsBySetGameNum =
                        _principalMarketProps.GroupBy(prop => SetGameNum.Parse(prop.InstanceKey))
                                             .OrderBy(group => group.Key);

                    var mostBalancedBySetGameNum = new List<VmProp>();
                    foreach (var group in propsBySetGameNum)
                    {
                        var activeProps = group.Where(p => p.PropStatus == PropStatus.Active).ToList();
                        if (activeProps.Count == 0)
                        {
                            mostBalancedBySetGameNum.Add(VmProp.MostBalanced(_principalMarketProps));
                        }
                        else if (activeProps.Count == 1)
                        {
                            mostBalancedBySetGameNum.Add(activeProps[0]);
                        }
                        else
                        {
                            mostBalancedBySetGameNum.Add(VmProp.MostBalanced(activeProps));
                        }
                    }

                    PrincipalProp = mostBalancedBySetGameNum.FirstOrDefault(p => p.PropStatus == PropStatus.Active)
                                 ?? mostBalancedBySetGameNum.FirstOrDefault();
                }
                else
                {
                    // For any other market, the choice is the only active prop, or the most
                    // balanced active prop, or, when none are active, the most balanced of all
                    // props.
                    var activeProps = _principalMarketProps.Where(p => p.PropStatus == PropStatus.Active).ToList();
                    if (activeProps.Count == 0)
                    {
                        PrincipalProp = VmProp.MostBalanced(_principalMarketProps);
                    }
                    else if (activeProps.Count == 1)
                    {
                        PrincipalProp = activeProps[0];
                    }
                    else
                    {
                        PrincipalProp = VmProp.MostBalanced(activeProps);
                    }
                }
            }
        }
    }
}
