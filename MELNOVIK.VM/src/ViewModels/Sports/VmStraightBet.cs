/*
 * Edits one straight bet on the bet slip. Risk and to-win text boxes are kept in step through the
 * odds multiplier, checked against minimum and maximum limits, and capped at the maximum payout.
 * Each validator writes the opposite box's backing field directly and raises its change, so the
 * opposite setter's validation is not re-entered. Error flags flow from the wrapped BetDetail into
 * this bet, and IsSold flows the other way through PropertyChanged handlers. Choosing a point-buy
 * option replaces the multiplier and maximum risk, recalculates the limits and re-applies the
 * amount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
using MELNOVIK.Services;

using MELNOVIK.Model;
using MELNOVIK.ViewModels.Account;


namespace MELNOVIK.ViewModels.Sports
{
    public class VmStraightBet : VmBetBase
    {
        private readonly InteractionService _interact;
        private readonly VmNotification _notify;
        private readonly IApiServiceFactory _svcFactory;
        private readonly VmBetSlip _betSlip;

        /// <summary>
        /// Raw text of the two boxes; each validator overwrites the other box's field without going
        /// through its setter.
        /// </summary>
        private string _riskAmountEdit;
        private string _winAmountEdit;

        private RelayCommand _removeCommand;

        /// <summary>
        /// Zero until CalculateBetAmountConstraints runs, which the constructor does only for a
        /// nonzero multiplier; the win limits are the risk limits times the multiplier.
        /// </summary>
        private decimal _minRiskAmount;
        private decimal _maxRiskAmount;
        private decimal _minWinAmount;
        private decimal _maxWinAmount;


        public VmStraightBet(PotentialStraightBet bet, Selection selection, Currency currency)
            : base(bet, currency)
        {
            this._interact = SimpleIoc.Default.GetInstance<InteractionService>();
            this._notify = SimpleIoc.Default.GetInstance<VmNotification>();
            this._svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            this._betSlip = SimpleIoc.Default.GetInstance<VmBetSlip>();

            // Initialize the bet detail model, then attach to its events

            this.Detail = new BetDetail(bet.Detail, selection, IsSold);
            // Initial copies of the detail's flags; Detail_PropertyChanged keeps them current
            // afterwards.
            base.HasSelectionErrors = this.Detail.HasSelectionErrors;
            base.HasLineChangeErrors = this.Detail.HasLineChangeErrors;

            // Listening to its own changes lets IsSold be forwarded to the detail.
            base.PropertyChanged += new PropertyChangedEventHandler(this.OnPropertyChanged);
            this.Detail.PropertyChanged += new PropertyChangedEventHandler(this.Detail_PropertyChanged);

            // Initialize the bet amount

            if (Math.Abs(bet.BetOddsMult) > double.Epsilon)
            {
                // Only a priced bet gets limits and a starting amount; with a zero multiplier the
                // edit strings stay null.
                CalculateBetAmountConstraints();

                // The default amount is clamped by ResetBetAmount, so a default outside the limits
                // lands on the nearest limit.
                if (this.Settings.AllowDefaultBetAmount)
                    this.ResetBetAmount(this.Settings.DefaultBetAmountSports);
                else
                    this.ResetBetAmount(null);
            }
        }


        public override WagerType WagerType  { get { return WagerType.Straight; } }

        public BetDetail Detail { get; }

        public string RiskAmountEdit
        {
            get { return _riskAmountEdit; }
            set
            {
                // Validation runs only when the text actually changes; it may rewrite the win box
                // and every amount field.
                if (_riskAmountEdit != value)
                {
                    Set(() => RiskAmountEdit, ref _riskAmountEdit, value);
                    ValidateEnteredRiskAmount();
                }
            }
        }
        public string WinAmountEdit
        {
            get { return _winAmountEdit; }
            set
            {
                if (_winAmountEdit != value)
                {
                    Set(() => WinAmountEdit, ref _winAmountEdit, value);
                    ValidateEnteredWinAmount();
                }
            }
        }

        public RelayCommand RemoveCommand
        {
            get { return _removeCommand ?? (_removeCommand = new RelayCommand(RemoveCommandExecute)); }
        }
        /// <summary>
        /// Only raises RemoveRequested; whatever subscribes does the actual removal.
        /// </summary>
        private void RemoveCommandExecute() => this.RemoveRequested?.Invoke(this, EventArgs.Empty);

        internal event EventHandler RemoveRequested;


        internal override void OnBetCreated(WagerUnsold wager)
        {
            base.OnBetCreated(wager);
            // A straight bet must come back with exactly one selection; any other count throws
            // after the base handler has already run.
            if (wager.Selections.Count != 1)
                throw new Exception($"VmStraightBet.OnBetCreated: wager has {wager.Selections.Count} selections. Only 1 selection was expected.");

            // The errors are copied into a new list, or null when the selection has none, which
            // drives the detail's error flags.
            this.Detail.SelectionErrors = wager.Selections[0].Errors == null
                ? null
                : new List<MELNOVIK.Model.ApiFault2>(wager.Selections[0].Errors);
        }
        internal override void OnBetSellFailed(WagerUnsold unsoldWager)
        {
            base.OnBetSellFailed(unsoldWager);
            if (unsoldWager.Selections.Count != 1)
                throw new Exception($"VmStraightBet.OnBetSellFailed: wager has {unsoldWager.Selections.Count} selections. Only 1 selection was expected.");

            // Same single-selection rule and error copy as OnBetCreated, applied when selling
            // failed.
            this.Detail.SelectionErrors = unsoldWager.Selections[0].Errors == null
                ? null
                : new List<MELNOVIK.Model.ApiFault2>(unsoldWager.Selections[0].Errors);
        }


        #region Handlers

        /// <summary>
        /// The multiplier decides which box the amount goes into: at 1.0 or more it is a risk,
        /// clamped to the risk limits; below 1.0 it is a to-win, clamped to the win limits.
        /// Example: multiplier 2.0, max risk 100, amount 250 gives risk 100 and to-win 200 before
        /// rounding. A null amount or a zero multiplier clears the risk, which also clears the win
        /// box.
        /// </summary>
        protected sealed override void ResetBetAmount(decimal? amount = null)
        {
            if (amount.HasValue && Math.Abs(this.PotentialBet.BetOddsMult) > double.Epsilon)
            {
                if (this.PotentialBet.BetOddsMult >= 1.0)
                {
                    // Clamp the amount to the minimum and maximum risk amounts
                    //
                    decimal riskAmount = amount.Value;
                    if (riskAmount > this._maxRiskAmount)
                        riskAmount = this._maxRiskAmount;
                    else if (riskAmount < this._minRiskAmount)
                        riskAmount = this._minRiskAmount;
                    // The setter skips validation when the text is unchanged, which is why
                    // validation is called again below.
                    this.RiskAmountEdit = riskAmount.ToString(this.Currency.EditFormat);

                    // Call validation explicitly. This calls collateral logic
                    //
                    this.ValidateEnteredRiskAmount();

                }
                else
                {
                    // Clamp the amount to the minimum and maximum win amounts
                    //
                    decimal winAmount = amount.Value;
                    if (winAmount > this._maxWinAmount)
                        winAmount = this._maxWinAmount;
                    else if (winAmount < this._minWinAmount)
                        winAmount = this._minWinAmount;
                    this.WinAmountEdit = winAmount.ToString(this.Currency.EditFormat);

                    // Call validation explicitly. This calls collateral logic
                    //
                    this.ValidateEnteredWinAmount();
                }
            }
            else
            {
                // Validating an empty risk also empties the win box and sets the prompt message,
                // or no message when the bet has no price.
                this.RiskAmountEdit = string.Empty;
                this.ValidateEnteredRiskAmount();
            }
        }

        /// <summary>
        /// Rounded products of the risk limits and the multiplier. Example: risk limits 10 and 500
        /// at multiplier 1.5 give win limits 15 and 750 before rounding.
        /// </summary>
        private void CalculateBetAmountConstraints()
        {
            _minRiskAmount = this.PotentialBet.MinRisk;
            _maxRiskAmount = this.PotentialBet.MaxRisk;

            _minWinAmount = this.Currency.RoundFull(_minRiskAmount * (decimal)this.PotentialBet.BetOddsMult, Currency.RoundDirection.Default);
            _maxWinAmount = this.Currency.RoundFull(_maxRiskAmount * (decimal)this.PotentialBet.BetOddsMult, Currency.RoundDirection.Default);
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSold")
            {
                // Keeps the detail's sold state in step with this bet's.
                this.Detail.IsSold = this.IsSold;
            }
        }
        private void Detail_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Error flags are mirrored so the bet's own HasSelectionErrors and HasLineChangeErrors
            // follow the detail's.
            if (e.PropertyName == "HasSelectionErrors")
            {
                this.HasSelectionErrors = this.Detail.HasSelectionErrors;
            }
            else if (e.PropertyName == "HasLineChangeErrors")
            {
                this.HasLineChangeErrors = this.Detail.HasLineChangeErrors;
            }
            else if (e.PropertyName == "SelectedPointBuyOption" && this.Detail.SelectedPointBuyOption != null)
            {
                // Update with selected point buy option values
                this.PotentialBet.BetOddsMult = this.Detail.SelectedPointBuyOption.Value.OddsMult;
                // The maximum risk is replaced as well; the minimum risk keeps its original value.
                this.PotentialBet.MaxRisk = this.Detail.SelectedPointBuyOption.Value.MaxRiskAmount;

                // Recalculate constraints
                this.CalculateBetAmountConstraints();

                // Apply the LESSER bet amount where applicable. If either risk
                // or win amount has no value, the amount is cleared.
                decimal? newAmount = null;
                // Example: risk 100 and to-win 80 give 80, which ResetBetAmount then treats as a
                // risk or a to-win depending on the new multiplier.
                if (this.RiskAmount.HasValue && this.ToWinAmount.HasValue)
                {
                    newAmount = this.RiskAmount.Value < this.ToWinAmount.Value
                        ? this.RiskAmount
                        : this.ToWinAmount;
                }

                // A null amount clears both boxes.
                this.ResetBetAmount(newAmount);
            }
        }

        /// <summary>
        /// Every failure path nulls all amount fields, marks the amount invalid, sets a message and
        /// empties the win box; only a valid risk writes the derived to-win into the win box.
        /// </summary>
        private void ValidateEnteredRiskAmount()
        {
            if (string.IsNullOrWhiteSpace(_riskAmountEdit))
            {
                this.BetAmount = null;
                this.RiskAmount = null;
                this.ToWinAmount = null;
                this.ToWinLimited = false;

                this.IsBetAmountValid = false;

                if (Math.Abs(this.PotentialBet.BetOddsMult) > double.Epsilon)
                    this.BetAmountErrorMessage = "Please enter either a risk amount or a win amount.";
                else
                    this.BetAmountErrorMessage = null;

                _winAmountEdit = string.Empty;
                this.RaisePropertyChanged(() => this.WinAmountEdit);
                return;
            }

            // decimal.TryParse uses the current culture, so the accepted separators follow the
            // device settings.
            if (decimal.TryParse(_riskAmountEdit, out decimal currentRiskAmt))
            {
                // An amount that changes under rounding is not a multiple of FullRoundTo; if
                // FullRoundTo is 1, an entry of 10.5 is rejected here.
                if (currentRiskAmt != this.Currency.RoundFull(currentRiskAmt, Currency.RoundDirection.Default))
                {
                    this.BetAmount = null;
                    this.RiskAmount = null;
                    this.ToWinAmount = null;
                    this.ToWinLimited = false;

                    this.IsBetAmountValid = false;
                    this.BetAmountErrorMessage = $"Risk amount must be a multiple of {this.Currency.FullRoundTo}.";

                    _winAmountEdit = string.Empty;
                    this.RaisePropertyChanged(() => this.WinAmountEdit);
                    return;
                }

                // Example: risk 50 at multiplier 1.8 gives a to-win of 90 before rounding.
                decimal currentWinAmt = this.Currency.RoundFull(currentRiskAmt * (decimal)this.PotentialBet.BetOddsMult, Currency.RoundDirection.Default);

                this.BetAmount = currentRiskAmt;
                this.RiskAmount = currentRiskAmt;
                this.ToWinAmount = currentWinAmt;

                // Check for max payout ...

                if (this.PotentialBet.MaxPayout > 0 && this.ToWinAmount > this.PotentialBet.MaxPayout)
                {
                    this.ToWinAmount = this.PotentialBet.MaxPayout; // reset to max payout
                    this.ToWinLimited = true; // indicate the "to win" amount was limited
                }
                else
                {
                    this.ToWinLimited = false;
                }

                // Validity rests on the risk limits only, so a payout-capped to-win stays valid.
                // Example: cap 1000 with risk 800 at 2.0 gives a to-win of 1000 with ToWinLimited
                // true.
                if (this.RiskAmount < _minRiskAmount)
                {
                    this.IsBetAmountValid = false;
                    this.BetAmountErrorMessage = $"Minimum risk amount is {_minRiskAmount.ToString(this.Currency.Format)}.";
                }
                else if (this.RiskAmount > _maxRiskAmount)
                {
                    this.IsBetAmountValid = false;
                    this.BetAmountErrorMessage = $"Maximum risk amount is {_maxRiskAmount.ToString(this.Currency.Format)}.";
                }
                else
                {
                    this.IsBetAmountValid = true;
                    this.BetAmountErrorMessage = null;
                }

                // An out-of-range risk leaves the win box showing its earlier text, although
                // ToWinAmount holds the new computed value.
                if (this.IsBetAmountValid)
                {
                    _winAmountEdit = this.ToWinAmount.Value.ToString(this.Currency.EditFormat);
                    this.RaisePropertyChanged(() => this.WinAmountEdit);
                }
            }
            else
            {
                // Text that does not parse as a decimal clears everything, like an empty entry but
                // with its own message.
                this.BetAmount = null;
                this.RiskAmount = null;
                this.ToWinAmount = null;
                this.ToWinLimited = false;

                this.IsBetAmountValid = false;
                this.BetAmountErrorMessage = "Invalid risk amount.";

                _winAmountEdit = string.Empty;
                this.RaisePropertyChanged(() => this.WinAmountEdit);
            }
        }
        /// <summary>
        /// Mirrors the risk validator but derives the risk by dividing by the multiplier; every
        /// failure empties the risk box instead of the win box.
        /// </summary>
        private void ValidateEnteredWinAmount()
        {
            // Without a price (a zero multiplier) no risk can be derived, so a typed to-win is
            // cleared as an empty one is.
            if (string.IsNullOrWhiteSpace(_winAmountEdit) || Math.Abs(this.PotentialBet.BetOddsMult) <= double.Epsilon)
            {
                this.BetAmount = null;
                this.RiskAmount = null;
                this.ToWinAmount = null;
                this.ToWinLimited = false;

                this.IsBetAmountValid = false;

                if (Math.Abs(this.PotentialBet.BetOddsMult) > double.Epsilon)
                    this.BetAmountErrorMessage = "Please enter either a risk amount or a win amount.";
                else
                    this.BetAmountErrorMessage = null;

                _riskAmountEdit = string.Empty;
                this.RaisePropertyChanged(() => this.RiskAmountEdit);
                return;
            }

            if (decimal.TryParse(_winAmountEdit, out decimal currentWinAmt))
            {
                // Same rounding-multiple rule as for the risk.
                if (currentWinAmt != this.Currency.RoundFull(currentWinAmt, Currency.RoundDirection.Default))
                {
                    this.BetAmount = null;
                    this.RiskAmount = null;
                    this.ToWinAmount = null;
                    this.ToWinLimited = false;

                    this.IsBetAmountValid = false;
                    this.BetAmountErrorMessage = $"To-win amount must be a multiple of {this.Currency.FullRoundTo}.";

                    _riskAmountEdit = string.Empty;
                    this.RaisePropertyChanged(() => this.RiskAmountEdit);
                    return;
                }

                // Example: win 100 at mult 0.8 gives a risk of 125. A zero multiplier never gets
                // here.
                decimal currentRiskAmt = this.Currency.RoundFull(currentWinAmt / (decimal)this.PotentialBet.BetOddsMult, Currency.RoundDirection.Default);

                this.ToWinAmount = currentWinAmt;
                this.RiskAmount = currentRiskAmt;
                // The bet amount always follows the derived risk, never the entered to-win.
                this.BetAmount = this.RiskAmount;

                // Check for max payout ...

                if (this.PotentialBet.MaxPayout > 0 && this.ToWinAmount > this.PotentialBet.MaxPayout)
                {
                    this.ToWinAmount = this.PotentialBet.MaxPayout; // reset to max payout
                    this.ToWinLimited = true; // indicate the "to win" amount was limited
                }
                else
                {
                    this.ToWinLimited = false;
                }

                // Checked against the win limits derived from the risk limits: the minimum after
                // any payout cap, the maximum on the entered amount, from which the risk was derived.
                if (this.ToWinAmount < _minWinAmount)
                {
                    // Example: with win limits 15 and 750 and a payout cap of 10, an entry of 20
                    // is capped to 10 and fails the minimum.
                    this.IsBetAmountValid = false;
                    this.BetAmountErrorMessage = $"Minimum win amount is {_minWinAmount.ToString(this.Currency.Format)}.";
                }
                else if (currentWinAmt > _maxWinAmount)
                {
                    this.IsBetAmountValid = false;
                    this.BetAmountErrorMessage = $"Maximum win amount is {_maxWinAmount.ToString(this.Currency.Format)}.";
                }
                else
                {
                    this.IsBetAmountValid = true;
                    this.BetAmountErrorMessage = null;
                }

                if (this.IsBetAmountValid)
                {
                    // Only a valid to-win writes the derived risk back into the risk box.
                    _riskAmountEdit = this.RiskAmount.Value.ToString(this.Currency.EditFormat);
                    this.RaisePropertyChanged(() => this.RiskAmountEdit);
                }
            }
            else
            {
                // Text that does not parse clears every amount and empties the risk box.
                this.BetAmount = null;
                this.RiskAmount = null;
                this.ToWinAmount = null;
                this.ToWinLimited = false;
                
                this.IsBetAmountValid = false;
                this.BetAmountErrorMessage = "Invalid to-win amount.";

                _riskAmountEdit = string.Empty;
                this.RaisePropertyChanged(() => this.RiskAmountEdit);
            }
        }

        #endregion
    }
}
