/*
 * The view model for one live bet: it is built from a CreateBetResp and the line (points and odds)
 * that was first shown. From the odds it works out the risk and to-win limits, and it pre-fills
 * the last amount remembered in settings. The two text fields, risk and to-win, are kept in step
 * by two validators. Each one parses its own field, derives the other amount and writes the other
 * field's backing value directly, so they never call each other. PropUpdated and
 * PropSelectionUpdated apply live changes, but only those for this prop and position.
 * LineChangeFlags reports how the current line differs from the original.
 */
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model;
using MELNOVIK.Model.Live;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Live;
using MELNOVIK.ViewModels.Live;
using EVROLIN.Model;
using System;
using System.Linq.Expressions;

namespace MELNOVIK.ViewModels.Live
{
    public class VmBet : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Used for every rounding step and for the edit and display formats of amounts.
        /// </summary>
        private readonly Currency _currency;

        private readonly SettingsService _settings;
        private readonly int _propId;
        private readonly MarketID _market;
        private readonly PropType _propType;
        private readonly int _position;
        private readonly decimal _minBetAmount; // To-win/risk
        private readonly decimal _maxBetAmount; // To-win/risk
        private readonly decimal _minRiskAmount; // Risk
        private readonly decimal _maxRiskAmount; // Risk
        private readonly decimal _minWinAmount; // To-win
        private readonly decimal _maxWinAmount; // To-win
        /// <summary>
        /// The points and odds first shown to the user; they are the baseline for LineChangeFlags
        /// and are never updated.
        /// </summary>
        private readonly float? _origPoints;
        private readonly Odds _origOdds;
        private PropStatus _propStatus;
        private bool _isOutcomeFrozen;
        private string _propTitle;
        private string _outcomeName;
        private float? _points;
        /// <summary>
        /// Null for prop types other than Total and Spread, and whenever points are missing.
        /// </summary>
        private string _displayPoints; // Support odds instead of handicap in winner, total (w/o O/U) and prop
        private Odds _odds;
        private string _winAmountEdit;
        private string _riskAmountEdit;
        private decimal? _riskAmount;
        private decimal? _toWinAmount;
        private bool _isBetAmountValid;
        private string _betAmountErrorMessage;

        public VmBet(CreateBetResp createBetResp, float? origPoints, Odds origOdds, Currency currency)
        {
            // The settings service is resolved before the argument checks, so this lookup runs
            // even when construction then throws.
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            if (createBetResp is null)
                throw new ArgumentNullException(nameof(createBetResp));
            _origPoints = origPoints;
            _origOdds = origOdds;
            _currency = currency ?? throw new ArgumentNullException(nameof(currency));
            _propId = createBetResp.PropId;
            _market = createBetResp.Market;
            GameTitle = createBetResp.GameTitle;
            _propType = createBetResp.PropType;
            _propTitle = createBetResp.PropTitle;
            _position = createBetResp.Position;
            _outcomeName = createBetResp.OutcomeName;
            _points = createBetResp.Points;
            _odds = createBetResp.Odds;
            _propStatus = createBetResp.PropStatus;
            _isOutcomeFrozen = createBetResp.OutcomeFrozen;
            _minBetAmount = createBetResp.MinBetAmount; // To-win/risk
            _maxBetAmount = createBetResp.MaxBetAmount; // To-win/risk
            // The server limits are read as risk limits when the odds exceed 2 and as to-win
            // limits otherwise, and the other pair is derived from them. For example, odds of 2.5
            // take the first branch, while odds of exactly 2 take the even-money branch.
            if (_odds > 2f) // Not an even-money bet
            {
                _minRiskAmount = _minBetAmount; // Risk
                _maxRiskAmount = _maxBetAmount; // Risk
                _minWinAmount = _currency.RoundFull( // To-win
                    _odds.CalculateToWinAmount(_minRiskAmount),
                    Currency.RoundDirection.Default);
                _maxWinAmount = _currency.RoundFull( // To-win
                    _odds.CalculateToWinAmount(_maxRiskAmount),
                    Currency.RoundDirection.Default);
            }
            else // Even-money bet
            {
                _minWinAmount = _minBetAmount; // To-win
                _maxWinAmount = _maxBetAmount; // To-win
                _minRiskAmount = _currency.RoundFull( // Risk
                    _odds.CalculateBetAmount(_minWinAmount),
                    Currency.RoundDirection.Default);
                _maxRiskAmount = _currency.RoundFull( // Risk
                    _odds.CalculateBetAmount(_maxWinAmount),
                    Currency.RoundDirection.Default);
            }
            // This must follow the assignment of _propType, _points and _position, because
            // CalculateDisplayPoints reads all three.
            _displayPoints = CalculateDisplayPoints();

            // Load remembered bet amount
            if (_settings.LastBetAmountLive.HasValue)
            {
                decimal amount = _settings.LastBetAmountLive.Value;
                // This test uses < 2, so odds of exactly 2 clamp against the risk limits here,
                // although the constructor above treats them as even-money. The remembered amount
                // is clamped into range; for example, 500 with a maximum to-win of 200 becomes
                // 200.
                if (_odds < 2f) // Not even-money
                {
                    if (amount > _maxWinAmount)
                        amount = _maxWinAmount;
                    else if (amount < _minWinAmount)
                        amount = _minWinAmount;
                    // A result of zero, which is possible only when the minimum is zero, leaves
                    // the field empty, so no validation message appears on open.
                    if (amount != 0)
                    {
                        // The property setter validates whenever the text changes; the explicit
                        // call after it validates regardless.
                        WinAmountEdit = amount.ToString(_currency.EditFormat);
                        ValidateEnteredWinAmount();
                    }
                }
                else
                {
                    if (amount > _maxRiskAmount)
                        amount = _maxRiskAmount;
                    else if (amount < _minRiskAmount)
                        amount = _minRiskAmount;
                    if (amount != 0)
                    {
                        RiskAmountEdit = amount.ToString(_currency.EditFormat);
                        ValidateEnteredRiskAmount();
                    }
                }
            }
        }

        #region Properties
        public int PropId => _propId;

        public MarketID Market => _market;

        public int Position => _position;

        public string GameTitle { get; }

        public string PropTitle
        {
            get => _propTitle;
            private set => Set(ref _propTitle, value);
        }

        public string OutcomeName
        {
            get => _outcomeName;
            private set => Set(ref _outcomeName, value);
        }

        public float? Points
        {
            get => _points;
            private set
            {
                // LineChangeFlags is computed from Points, so bindings must be told to re-read it.
                if (Set(ref _points, value))
                    RaisePropertyChanged(() => LineChangeFlags);
            }
        }

        public string DisplayPoints
        {
            get => _displayPoints;
            private set => Set(ref _displayPoints, value);
        }

        public Odds Odds
        {
            get => _odds;
            private set
            {
                // Both LineChangeFlags and DisplayOdds are derived from _odds, so both are
                // re-notified.
                if (Set(ref _odds, value))
                {
                    RaisePropertyChanged(() => LineChangeFlags);
                    RaisePropertyChanged(() => DisplayOdds);
                }
            }
        }

        public string DisplayOdds => _odds.ToString();

        /// <summary>
        /// The flags are recomputed on each read and never cached. Missing current points never set
        /// the Points flag. With original points of -3.5 and current points of -4 at unchanged
        /// odds, the result is only Points.
        /// </summary>
        public LineChangeFlags LineChangeFlags
        {
            get
            {
                LineChangeFlags flags = LineChangeFlags.None;
                if (Points.HasValue && Points != _origPoints)
                    flags |= LineChangeFlags.Points;
                if (Odds != _origOdds)
                    flags |= LineChangeFlags.Odds;
                return flags;
            }
        }

        public PropStatus PropStatus
        {
            get => _propStatus;
            private set
            {
                // IsActive depends on this value and on IsOutcomeFrozen, so each setter
                // re-notifies it.
                if (Set(ref _propStatus, value))
                    RaisePropertyChanged(() => IsActive);
            }
        }

        public bool IsOutcomeFrozen
        {
            get => _isOutcomeFrozen;
            private set
            {
                if (Set(ref _isOutcomeFrozen, value))
                    RaisePropertyChanged(() => IsActive);
            }
        }
        #endregion

        public bool IsActive => PropStatus == PropStatus.Active && !IsOutcomeFrozen;

        /// <summary>
        /// A user edit triggers validation only when the text really changes; re-entering the same
        /// text does nothing.
        /// </summary>
        public string RiskAmountEdit
        {
            get => _riskAmountEdit;
            set
            {
                if (Set(ref _riskAmountEdit, value))
                    ValidateEnteredRiskAmount();
            }
        }

        public string WinAmountEdit
        {
            get => _winAmountEdit;
            set
            {
                if (Set(ref _winAmountEdit, value))
                    ValidateEnteredWinAmount();
            }
        }

        public decimal? RiskAmount
        {
            get => _riskAmount;
            private set => Set(ref _riskAmount, value);
        }

        public decimal? ToWinAmount
        {
            get => _toWinAmount;
            private set => Set(ref _toWinAmount, value);
        }

        public bool IsBetAmountValid
        {
            get => _isBetAmountValid;
            private set => Set(ref _isBetAmountValid, value);
        }

        public string BetAmountErrorMessage
        {
            get => _betAmountErrorMessage;
            private set => Set(ref _betAmountErrorMessage, value);
        }

        /// <summary>
        /// Updates for other props are ignored. The display points are recomputed after Points is
        /// set, because CalculateDisplayPoints reads _points.
        /// </summary>
        internal void PropUpdated(Prop prop)
        {
            if (prop.PropID != _propId)
                return;
            PropTitle = prop.PropTitle;
            PropStatus = prop.PropStatus;
            Points = prop.Points;
            DisplayPoints = CalculateDisplayPoints();
        }

        /// <summary>
        /// A selection matches only when both the prop id and the position are equal, so updates
        /// for the other side of the same prop are ignored.
        /// </summary>
        internal void PropSelectionUpdated(PropSelection outcome)
        {
            if (outcome.PropID != _propId || outcome.Position != _position)
                return;
            OutcomeName = outcome.SelectionName;
            IsOutcomeFrozen = outcome.Frozen;
            Odds = outcome.Odds;
        }

        /// <summary>
        /// For a Total prop it gives plain points. For a Spread prop it gives signed points from
        /// position 1's side, negated for any other position. Any other type gives null. For
        /// example, points of 3.5 show as "+3.5" at position 1 and "−3.5" at position 2, 3 shows as
        /// "+3.0", and 0 shows as "PK".
        /// </summary>
        private string CalculateDisplayPoints()
        {
            string outcome = null;
            if (_propType == PropType.Total)
            {
                if (_points.HasValue)
                    outcome = _points.Value.ToString();
                else
                    outcome = null;
            }
            else if (_propType == PropType.Spread)
            {
                if (_points.HasValue)
                {
                    if (_position == 1)
                        outcome = _points.Value.ToString("+0.0#;−0.0#;PK");
                    else
                        outcome = (_points.Value * (-1f)).ToString("+0.0#;−0.0#;PK");
                }
            }
            return outcome;
        }

        /// <summary>
        /// A null amount or empty odds clears the risk field, and the validator then clears the win
        /// field as well. Otherwise the amount goes into the risk field when the odds exceed 2, or
        /// into the to-win field when they do not.
        /// </summary>
        internal void SetBetAmount(decimal? amount = default)
        {
            if (amount.HasValue && Odds != Odds.Empty)
            {
                // Non-even-money: risk
                if (Odds > 2f)
                {
                    RiskAmountEdit = amount.Value.ToString(_currency.EditFormat);
                    ValidateEnteredRiskAmount();
                }
                // Even-money: to-win
                else
                {
                    WinAmountEdit = amount.Value.ToString(_currency.EditFormat);
                    ValidateEnteredWinAmount();
                }
            }
            else
            {
                RiskAmountEdit = string.Empty;
                ValidateEnteredRiskAmount();
            }
        }

        /// <summary>
        /// Every path sets RiskAmount, ToWinAmount, IsBetAmountValid and BetAmountErrorMessage. The
        /// win text is cleared on any failure except an out-of-range amount, which leaves it as it
        /// was.
        /// </summary>
        private void ValidateEnteredRiskAmount()
        {
            if (string.IsNullOrWhiteSpace(_riskAmountEdit))
            {
                RiskAmount = default;
                ToWinAmount = default;
                IsBetAmountValid = false;
                BetAmountErrorMessage = "Please enter either a risk amount or a win amount.";
                // The backing field is written instead of WinAmountEdit so that
                // ValidateEnteredWinAmount does not run and overwrite this result; the
                // notification still refreshes the view.
                _winAmountEdit = string.Empty;
                RaisePropertyChanged(() => WinAmountEdit);
            }
            else if (decimal.TryParse(_riskAmountEdit, out decimal enteredRiskAmount))
            {
                // An amount that parses but changes under the currency's rounding is rejected
                // rather than silently rounded.
                if (enteredRiskAmount != _currency.RoundFull(enteredRiskAmount))
                {
                    RiskAmount = default;
                    ToWinAmount = default;
                    IsBetAmountValid = false;
                    BetAmountErrorMessage = $"Risk amount must be a multiple of {_currency.BetRoundTo}.";
                    _winAmountEdit = string.Empty;
                    RaisePropertyChanged(() => WinAmountEdit);
                }
                else
                {
                    RiskAmount = enteredRiskAmount;
                    // The to-win amount is derived and stored before the range check, so it holds
                    // a value even when the risk amount is then judged out of range.
                    ToWinAmount =
                        _currency.RoundFull(
                            Odds.CalculateToWinAmount(enteredRiskAmount),
                            Currency.RoundDirection.Default);

                    // Validate
                    if (_riskAmount < _minRiskAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Minimum risk amount is {_minRiskAmount.ToString(_currency.Format)}.";
                    }
                    else if (_riskAmount > _maxRiskAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Maximum risk amount is {_maxRiskAmount.ToString(_currency.Format)}.";
                    }
                    else
                    {
                        IsBetAmountValid = true;
                        BetAmountErrorMessage = null;
                    }

                    // Set to-win amount
                    if (IsBetAmountValid)
                    {
                        _winAmountEdit = _toWinAmount.Value.ToString(_currency.EditFormat);
                        RaisePropertyChanged(() => WinAmountEdit);
                    }
                }
            }
            else
            {
                // decimal.TryParse uses the current culture, so separators are read per the user's
                // locale.
                RiskAmount = default;
                ToWinAmount = default;
                IsBetAmountValid = false;
                BetAmountErrorMessage = "Invalid risk amount.";
                _winAmountEdit = string.Empty;
                RaisePropertyChanged(() => WinAmountEdit);
            }
        }

        /// <summary>
        /// Mirrors ValidateEnteredRiskAmount with the roles swapped: to-win is the entered value,
        /// and risk is derived through CalculateBetAmount.
        /// </summary>
        private void ValidateEnteredWinAmount()
        {
            if (string.IsNullOrWhiteSpace(_winAmountEdit))
            {
                RiskAmount = default;
                ToWinAmount = default;
                IsBetAmountValid = false;
                BetAmountErrorMessage = "Please enter either a risk amount or a win amount.";
                // The backing field is written directly so that ValidateEnteredRiskAmount does not
                // run and undo this state.
                _riskAmountEdit = string.Empty;
                RaisePropertyChanged(() => RiskAmountEdit);
            }
            else if (decimal.TryParse(_winAmountEdit, out decimal enteredWinAmount))
            {
                if (enteredWinAmount != _currency.RoundFull(enteredWinAmount))
                {
                    RiskAmount = default;
                    ToWinAmount = default;
                    IsBetAmountValid = false;
                    BetAmountErrorMessage = $"To-win amount must be a multiple of {_currency.BetRoundTo}.";
                    _riskAmountEdit = string.Empty;
                    RaisePropertyChanged(() => RiskAmountEdit);
                }
                else
                {
                    ToWinAmount = enteredWinAmount;
                    // The derived risk is rounded the same way the constructor rounds its limits,
                    // so an amount at a limit maps onto the matching limit.
                    RiskAmount =
                        _currency.RoundFull(
                            Odds.CalculateBetAmount(enteredWinAmount),
                            Currency.RoundDirection.Default);

                    // Validate
                    if (_toWinAmount < _minWinAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Minimum win amount is {_minWinAmount.ToString(_currency.Format)}.";
                    }
                    else if (_toWinAmount > _maxWinAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Maximum win amount is {_maxWinAmount.ToString(_currency.Format)}.";
                    }
                    else
                    {
                        IsBetAmountValid = true;
                        BetAmountErrorMessage = null;
                    }

                    // Set risk amount
                    if (IsBetAmountValid)
                    {
                        // _riskAmount is non-null here because it was assigned above in this
                        // branch.
                        _riskAmountEdit = _riskAmount.Value.ToString(_currency.EditFormat);
                        RaisePropertyChanged(() => RiskAmountEdit);
                    }
                }
            }
            else
            {
                RiskAmount = default;
                ToWinAmount = default;
                IsBetAmountValid = false;
                BetAmountErrorMessage = "Invalid to-win amount.";
                _riskAmountEdit = string.Empty;
                RaisePropertyChanged(() => RiskAmountEdit);
            }
        }
    }
}
