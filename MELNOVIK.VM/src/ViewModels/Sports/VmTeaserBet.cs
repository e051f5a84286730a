using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.MVVM;
using MELNOVIK.Services;

using M = MELNOVIK.Model;
using MS = MELNOVIK.Model.Sports;

namespace MELNOVIK.ViewModels.Sports
{
    /// <summary>
    /// Teaser bet editor: risk and to-win edits are kept in step through BetOddsMult, clamped to
    /// the min and max risk of the potential bet and capped by MaxPayout when it is positive.
    /// </summary>
    public class VmTeaserBet : VmMultiBetBase
    {
        readonly SettingsService _settings;

        MS.PotentialTeaserBetType _selectedTeaser;
        string _riskAmountEdit = null;
        string _winAmountEdit = null;
        decimal _minRiskAmount;
        decimal _maxRiskAmount;
        decimal _minWinAmount;
        decimal _maxWinAmount;


        public VmTeaserBet(MS.PotentialTeaserBet bet, M.Currency currency)
            : base(bet, currency)
        {
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();

            // Legs that cannot be teased stay in the list but are disabled, so the details still
            // show every selection of the bet.
            foreach(var b in Details)
            {
                if (!b.IsTeasable)
                    b.IsDisabled = true;
            }


            // An empty teaser list is stored as null so HasAvailableTeasers only needs a null
            // check.
            if (bet.AvailableTeasers == null || bet.AvailableTeasers.Count == 0)
                AvailableTeasers = null;
            else
                AvailableTeasers = bet.AvailableTeasers.ToList();

            // maybe no available teasers, then do not allow entry
            if (Math.Abs(PotentialBet.BetOddsMult) > double.Epsilon)
            {
                // Limits must exist before ResetBetAmount runs, since it clamps against them.
                CalculateBetAmountConstraints();

                if (Settings.AllowDefaultBetAmount)
                    ResetBetAmount(Settings.DefaultBetAmountSports);
                else
                    ResetBetAmount(null);
            }
        }


        public override MS.WagerType WagerType => MS.WagerType.Teaser;

        public IList<MS.PotentialTeaserBetType> AvailableTeasers { get; }

        public bool HasAvailableTeasers => AvailableTeasers != null;

        public MS.PotentialTeaserBetType SelectedTeaser
        {
            get { return _selectedTeaser; }
            set
            {
                // Returning early on the same teaser keeps the current amounts from being reset by
                // a repeated binding update.
                if (_selectedTeaser == value)
                    return;

                // changes to non-null allowed
                // changes to null allowed only if HasAvailableTeasers false
                // so, this should not happen
                if (value == null && AvailableTeasers != null && AvailableTeasers.Count > 0)
                    return;

                _selectedTeaser = value;
                RaisePropertyChanged(nameof(SelectedTeaser));

                // Clearing the teaser also clears the description and zeroes the odds multiplier,
                // which turns off amount entry further down.
                BetDescription = _selectedTeaser?.TeaserDesc;

                if (_selectedTeaser == null)
                {
                    PotentialBet.BetOddsMult = 0;
                }
                else
                {
                    // preserve the existing bet amount
                    decimal? betAmount = null;
                    // The smaller of risk and win is carried over; for example risk 100 and win 90
                    // at a multiplier of 0.9 keeps 90, which ResetBetAmount then clamps to the new
                    // limits.
                    if (RiskAmount.HasValue && ToWinAmount.HasValue)
                        betAmount = Math.Min(RiskAmount.Value, ToWinAmount.Value);

                    // odds mult on the bet objects dictate what the risk / win amounts can be edited to
                    PotentialBet.BetOddsMult = _selectedTeaser.BetOddsMult;
                    // Limits depend on the new multiplier, so they are recalculated before the
                    // carried amount is reapplied.
                    CalculateBetAmountConstraints();
                    if (betAmount != null)
                        ResetBetAmount(betAmount);
                    else if (_settings.AllowDefaultBetAmount)
                        ResetBetAmount(_settings.DefaultBetAmountSports);
                    else
                        ResetBetAmount(null);
                }

                // in case editable has toggled
                RaisePropertyChanged(() => CanEditBetAmounts);

                // Detail teaser points follow the selected teaser, so this runs on every change,
                // including a change to null.
                AdjustDetailTeaserPoints();
            }
        }

        public string RiskAmountEdit
        {
            get { return _riskAmountEdit; }
            set
            {
                if (_riskAmountEdit == value)
                    return;

                Set(() => RiskAmountEdit, ref _riskAmountEdit, value);
                ValidateEnteredRiskAmount();
            }
        }

        public string WinAmountEdit
        {
            get { return _winAmountEdit; }
            set
            {
                if (_winAmountEdit == value)
                    return;

                Set(() => WinAmountEdit, ref _winAmountEdit, value);
                ValidateEnteredWinAmount();
            }
        }


        /// <summary>
        /// A new bet starts on the first teaser; amounts are left to the constructor defaults or to
        /// the user.
        /// </summary>
        internal void InitializeNewBet()
        {
            if (AvailableTeasers != null && AvailableTeasers.Count > 0)
                SelectedTeaser = AvailableTeasers[0];

            // do not update amounts here, user sets that
        }

        /// <summary>
        /// Looks for the teaser again by button index after the bet is rebuilt; when it is no
        /// longer offered, SelectedTeaser ends up null and the last amount is dropped.
        /// </summary>
        internal void InitializeRegeneratedBet(int lastTeaserBtnIndex, decimal? lastBetAmount)
        {
            // the teaser list may be temporarily available but not be available later

            if (AvailableTeasers != null)
            {
                // FirstOrDefault returns null when the index is gone, and the setter accepts null
                // only when the list is empty, so the previous teaser can stay selected.
                SelectedTeaser = AvailableTeasers.FirstOrDefault(t => t.TeaserBtnIndex == lastTeaserBtnIndex);
                if (SelectedTeaser != null)
                    ResetBetAmount(lastBetAmount);
            }
        }

        /// <summary>
        /// The amount is applied to the smaller side of the bet: as risk when the multiplier is at
        /// least 1, otherwise as to-win. Without a usable multiplier, or with no amount, both edits
        /// are cleared.
        /// </summary>
        protected sealed override void ResetBetAmount(decimal? amount = null)
        {
            if (amount.HasValue && Math.Abs(PotentialBet.BetOddsMult) > double.Epsilon)
            {
                if (PotentialBet.BetOddsMult >= 1.0d)
                {
                    decimal riskAmount = amount.Value;
                    if (riskAmount > _maxRiskAmount)
                        riskAmount = _maxRiskAmount;
                    else if (riskAmount < _minRiskAmount)
                        riskAmount = _minRiskAmount;

                    // Setting the edit validates only when the text changes, so the explicit call
                    // below also refreshes the derived fields when the text is the same.
                    RiskAmountEdit = riskAmount.ToString(Currency.EditFormat);
                    // the calculated fields are updated by RiskAmountEdit (through validation)
                    ValidateEnteredRiskAmount();
                }
                else
                {
                    decimal winAmount = amount.Value;
                    if (winAmount > _maxWinAmount)
                        winAmount = _maxWinAmount;
                    else if (winAmount < _minWinAmount)
                        winAmount = _minWinAmount;

                    WinAmountEdit = winAmount.ToString(Currency.EditFormat);
                    // the calculated fields are updated by WinAmountEdit (through validation)
                    ValidateEnteredWinAmount();
                }
            }
            else
            {
                RiskAmountEdit = string.Empty;
                // the calculated fields are updated by RiskAmountEdit (through validation)
                ValidateEnteredRiskAmount();
            }
        }


        void CalculateBetAmountConstraints()
        {
            _minRiskAmount = PotentialBet.MinRisk;
            _maxRiskAmount = PotentialBet.MaxRisk;

            // Win limits are derived from the risk limits and rounded down; for example min risk
            // 10 at a multiplier of 0.909 gives 9.09, which rounds down to 9 when the full
            // rounding step is 1.
            _minWinAmount = Currency.RoundFull(_minRiskAmount * (decimal)PotentialBet.BetOddsMult, M.Currency.RoundDirection.TowardZero);
            _maxWinAmount = Currency.RoundFull(_maxRiskAmount * (decimal)PotentialBet.BetOddsMult, M.Currency.RoundDirection.TowardZero);
        }


        void AdjustDetailTeaserPoints()
        {
            if (SelectedTeaser == null || SelectedTeaser.SportPoints == null)
            {
                foreach (var b in Details)
                    b.TeaserPoints = null;
            }
            else
            {
                foreach (var b in Details)
                {
                    // A sport that the teaser does not list gets 0 points instead of null, which
                    // keeps it apart from plays that have no point adjustment.
                    if (SelectedTeaser.SportPoints.TryGetValue(b.Sport, out MS.TeaserPoints tpts))
                    {
                        switch (b.SelectionKey.Play)
                        {
                            case MS.GamePlay.VML:
                            case MS.GamePlay.HML:
                            case MS.GamePlay.VSpread:
                            case MS.GamePlay.HSpread:
                                b.TeaserPoints = tpts.Side.GetValueOrDefault();
                                break;
                            case MS.GamePlay.Over:
                            case MS.GamePlay.Under:
                                // Totals points are negated, and a missing Total stays null until
                                // GetValueOrDefault turns it into 0.
                                b.TeaserPoints = (-1f * tpts.Total).GetValueOrDefault();
                                break;
                            case MS.GamePlay.TeamTotal:
                                b.TeaserPoints = tpts.Total.GetValueOrDefault();
                                break;
                            default:
                                b.TeaserPoints = null;
                                break;
                        }
                    }
                    else
                    {
                        b.TeaserPoints = 0f;
                    }
                }
            }
        }


        // make sure to note that most of these have side effects of being generic between risk and win amounts
        void ValidateEnteredRiskAmount()
        {
            if (string.IsNullOrWhiteSpace(_riskAmountEdit))
            {
                BetAmount = null;
                RiskAmount = null;
                ToWinAmount = null;
                ToWinLimited = false;
                IsBetAmountValid = false;

                if (Math.Abs(PotentialBet.BetOddsMult) > double.Epsilon)
                    BetAmountErrorMessage = "Please enter either a risk amount or a win amount.";
                else
                    BetAmountErrorMessage = null;

                // only update the following once the state of risk amount is cleared and causes
                //  an edit the side effects will not produce an invalid state (and no error)
                _winAmountEdit = string.Empty;
                RaisePropertyChanged(() => WinAmountEdit);
            }
            else if (decimal.TryParse(_riskAmountEdit, out var d))
            {
                // The entered amount must already be on the full rounding step; rounding it down
                // must leave it unchanged.
                if (d != Currency.RoundFull(d, M.Currency.RoundDirection.TowardZero))
                {
                    BetAmount = null;
                    RiskAmount = null;
                    ToWinAmount = null;
                    ToWinLimited = false;
                    IsBetAmountValid = false;
                    BetAmountErrorMessage = $"Risk amount must be a multiple of {Currency.FullRoundTo}.";

                    // only update the following once the state of risk amount is cleared and causes
                    //  an edit the side effects will not produce an invalid state (and no error)
                    _winAmountEdit = string.Empty;
                    RaisePropertyChanged(() => WinAmountEdit);
                }
                else
                {
                    BetAmount = d;
                    RiskAmount = d;
                    // The product is taken in double and converted once: the conversion keeps 15
                    // digits, so 33 x 100/110 is 30, not 29.999..., before it is rounded down.
                    ToWinAmount = Currency.RoundFull((decimal)((double)d * PotentialBet.BetOddsMult), M.Currency.RoundDirection.TowardZero);

                    // A MaxPayout of 0 or less means no payout cap. When the cap is applied, the
                    // bet can still be valid while ToWinLimited is shown.
                    if (PotentialBet.MaxPayout > 0m && ToWinAmount > PotentialBet.MaxPayout)
                    {
                        ToWinAmount = PotentialBet.MaxPayout;
                        ToWinLimited = true;
                    }
                    else
                    {
                        ToWinLimited = false;
                    }

                    // Range checks use the risk limits only; a to-win amount reduced by the payout
                    // cap does not fail here.
                    if (RiskAmount < _minRiskAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Minimum risk amount is {_minRiskAmount.ToString(Currency.Format)}.";
                    }
                    else if (RiskAmount > _maxRiskAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Maximum risk amount is {_maxRiskAmount.ToString(Currency.Format)}.";
                    }
                    else
                    {
                        IsBetAmountValid = true;
                        BetAmountErrorMessage = null;
                    }

                    // only update the following once the state of risk amount is cleared and causes
                    //  an edit the side effects will not produce an invalid state (and no error)
                    if (IsBetAmountValid)
                    {
                        _winAmountEdit = ToWinAmount.Value.ToString(Currency.EditFormat);
                        RaisePropertyChanged(() => WinAmountEdit);
                    }
                }
            }
            else
            {
                BetAmount = null;
                RiskAmount = null;
                ToWinAmount = null;
                ToWinLimited = false;
                IsBetAmountValid = false;
                BetAmountErrorMessage = "Invalid risk amount.";

                // only update the following once the state of risk amount is cleared and causes
                //  an edit the side effects will not produce an invalid state (and no error)
                _winAmountEdit = string.Empty;
                RaisePropertyChanged(() => WinAmountEdit);
            }
        }


        void ValidateEnteredWinAmount()
        {
            // Without a teaser type the multiplier is zero and no risk can be derived, so a typed
            // to-win is cleared as an empty one is.
            if (string.IsNullOrWhiteSpace(_winAmountEdit) || Math.Abs(PotentialBet.BetOddsMult) <= double.Epsilon)
            {
                BetAmount = null;
                RiskAmount = null;
                ToWinAmount = null;
                ToWinLimited = false;
                IsBetAmountValid = false;

                if (Math.Abs(PotentialBet.BetOddsMult) > double.Epsilon)
                    BetAmountErrorMessage = "Please enter either a risk amount or a win amount.";
                else
                    BetAmountErrorMessage = null;

                // only update the following once the state of win amount is cleared and causes
                //  an edit the side effects will not produce an invalid state (and no error)
                _riskAmountEdit = string.Empty;
                RaisePropertyChanged(() => RiskAmountEdit);
            }
            else if (decimal.TryParse(_winAmountEdit, out var d))
            {
                if (d != Currency.RoundFull(d, M.Currency.RoundDirection.TowardZero))
                {
                    BetAmount = null;
                    RiskAmount = null;
                    ToWinAmount = null;
                    ToWinLimited = false;
                    IsBetAmountValid = false;
                    BetAmountErrorMessage = $"To-win amount must be a multiple of {Currency.FullRoundTo}.";

                    // only update the following once the state of win amount is cleared and causes
                    //  an edit the side effects will not produce an invalid state (and no error)
                    _riskAmountEdit = string.Empty;
                    RaisePropertyChanged(() => RiskAmountEdit);
                }
                else
                {
                    ToWinAmount = d;
                    // Risk is derived by dividing by the multiplier and rounding down, so a win of
                    // 100 at 0.9 gives a risk of 111.11 rounded down, and the win actually backed
                    // by that risk can be a little below what was entered.
                    RiskAmount = Currency.RoundFull(d / (decimal)PotentialBet.BetOddsMult, M.Currency.RoundDirection.TowardZero);
                    BetAmount = RiskAmount;

                    // The payout cap runs before the range check, so a capped to-win is what gets
                    // compared with the minimum win; the maximum is checked on the entered amount,
                    // from which the risk was derived.
                    if (PotentialBet.MaxPayout > 0m && ToWinAmount > PotentialBet.MaxPayout)
                    {
                        ToWinAmount = PotentialBet.MaxPayout;
                        ToWinLimited = true;
                    }
                    else
                    {
                        ToWinLimited = false;
                    }

                    if (ToWinAmount < _minWinAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Minimum win amount is {_minWinAmount.ToString(Currency.Format)}.";
                    }
                    else if (RiskAmount < _minRiskAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Minimum risk amount is {_minRiskAmount.ToString(Currency.Format)}.";
                    }
                    else if (d > _maxWinAmount)
                    {
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = $"Maximum win amount is {_maxWinAmount.ToString(Currency.Format)}.";
                    }
                    else
                    {
                        IsBetAmountValid = true;
                        BetAmountErrorMessage = null;
                    }

                    // only update the following once the state of win amount is cleared and causes
                    //  an edit the side effects will not produce an invalid state (and no error)
                    if (IsBetAmountValid)
                    {
                        _riskAmountEdit = RiskAmount.Value.ToString(Currency.EditFormat);
                        RaisePropertyChanged(() => RiskAmountEdit);
                    }
                }
            }
            else
            {
                BetAmount = null;
                RiskAmount = null;
                ToWinAmount = null;
                ToWinLimited = false;
                IsBetAmountValid = false;
                BetAmountErrorMessage = "Invalid to-win amount.";

                // only update the following once the state of win amount is cleared and causes
                //  an edit the side effects will not produce an invalid state (and no error)
                _riskAmountEdit = string.Empty;
                RaisePropertyChanged(() => RiskAmountEdit);
            }
        }
    }
}
