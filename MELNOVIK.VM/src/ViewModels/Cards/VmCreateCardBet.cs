/*
 * Holds a card bet quote returned by the service and validates the stake the user types against
 * it. The constructor copies the limits, odds and selections from the response, takes the player's
 * currency from VmMain, and fixes IsMinMaxRangeValid and IsBetValid once. Each change to
 * BetAmountEdit runs ValidateEnteredBetAmount. That method parses the text, checks it against the
 * currency's rounding step, computes a capped ToWinAmount and sets IsBetAmountValid with a
 * matching error message. The derived properties have private setters and raise notifications only
 * when their value changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;

using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Sports;

namespace MELNOVIK.ViewModels.Cards
{
    public class VmCreateCardBet : VmStgBase
    {
        private readonly Currency _currency;
        private readonly decimal _maxToWinAmount;
        private readonly double _odds;

        public VmCreateCardBet( CreateCardBetResp resp, string cardDefName, string cardDescription)
        {
            if (resp == null) throw new ArgumentNullException(nameof(resp));

            // The quoted maximum win later caps ToWinAmount, and the odds are multiplied by the
            // stake to produce that amount.
            _maxToWinAmount = resp.MaximumWinAmount;
            _odds = resp.Odds;
            _currency = SimpleIoc.Default.GetInstance<VmMain>().PlayerCurrency;

            this.CardDefName = cardDefName;
            this.CardDescription = cardDescription;
            this.Selections = resp.Selections;

            this.MinBetAmount = resp.MinimumRiskAmount;
            this.MaxBetAmount = resp.MaximumRiskAmount;

            // The range is valid only when the minimum is strictly below the maximum, so equal
            // limits mark the whole bet invalid. Any selection that carries at least one error
            // also makes the bet invalid.
            this.IsMinMaxRangeValid = this.MinBetAmount < this.MaxBetAmount;
            this.IsBetValid = this.IsMinMaxRangeValid && !this.Selections.Any( s => s.Errors != null && s.Errors.Count > 0);
        }

        public string CardDefName { get; }

        public string CardDescription { get; }

        public IEnumerable<CardSelection> Selections { get; }

        public decimal MinBetAmount { get; }

        public decimal MaxBetAmount { get; }

        public bool IsMinMaxRangeValid { get; }

        public bool IsBetValid { get;}

        private string _betAmountEdit;
        public string BetAmountEdit
        {
            get => _betAmountEdit;
            set
            {
                // Returning early on unchanged text avoids re-running validation. Validation runs
                // only after the new text is stored, because it reads BetAmountEdit.
                if (_betAmountEdit == value)
                    return;

                Set( nameof(BetAmountEdit), ref _betAmountEdit, value);
                ValidateEnteredBetAmount();
            }
        }

        private decimal? _betAmount;
        public decimal? BetAmount
        {
            get => _betAmount;
            private set
            {
                // Each derived property raises PropertyChanged only on a real change, so repeated
                // validations that reach the same result stay silent.
                if (_betAmount == value)
                    return;
                _betAmount = value;
                RaisePropertyChanged(nameof(BetAmount));
            }
        }

        private decimal? _toWinAmount;
        public decimal? ToWinAmount 
        {
            get => _toWinAmount; 
            private set 
            {
                if (_toWinAmount == value)
                    return;
                _toWinAmount = value;
                RaisePropertyChanged(nameof(ToWinAmount));
            } 
        }

        private bool _toWinLimited;
        public bool ToWinLimited
        {
            get => _toWinLimited; 
            private set 
            {
                if (_toWinLimited == value)
                    return;
                _toWinLimited = value;
                RaisePropertyChanged(nameof(ToWinLimited));
            } 
        }

        private bool _isBetAmountValid;
        public bool IsBetAmountValid
        {
            get => _isBetAmountValid;
            private set
            {
                if (_isBetAmountValid == value)
                    return;
                _isBetAmountValid = value;
                RaisePropertyChanged( nameof( IsBetAmountValid));
            }
        }

        private string _betAmountErrorMessage;
        public string BetAmountErrorMessage
        {
            get => _betAmountErrorMessage; 
            private set 
            {
                if (_betAmountErrorMessage == value)
                    return;
                _betAmountErrorMessage = value;
                RaisePropertyChanged(nameof(BetAmountErrorMessage));
            } 
        }

        private RelayCommand _placeBetCommand;
        public RelayCommand PlaceBetCommand => _placeBetCommand ?? (
            _placeBetCommand = new RelayCommand( execute: PlaceBetCommandExecute, canExecute: PlaceBetCommandCanExecute));

        private bool PlaceBetCommandCanExecute()
        {
            return false;
        }

        private void PlaceBetCommandExecute()
        {
        }

        private void ValidateEnteredBetAmount()
        {
            // The checks run in order and the first failing one decides the result: empty text,
            // then unparseable text, then a value that does not fit the currency's rounding step.
            // Each failure clears the amounts and the limited flag so that no stale figures remain
            // on screen.
            if (string.IsNullOrWhiteSpace(this.BetAmountEdit))
            {
                this.BetAmount = null;
                this.ToWinAmount = null;
                this.ToWinLimited = false;

                this.IsBetAmountValid = false;
                this.BetAmountErrorMessage = "Please enter a bet amount.";
            }
            else if (!decimal.TryParse(this.BetAmountEdit, out decimal betAmount))
            {
                this.BetAmount = null;
                this.ToWinAmount = null;
                this.ToWinLimited = false;

                this.IsBetAmountValid = false;
                this.BetAmountErrorMessage = "Invalid bet amount.";
            }
            else if (betAmount != _currency.RoundFull( betAmount, Currency.RoundDirection.TowardZero))
            {
                // Reached when rounding toward zero to the currency's step changes the value,
                // which means the entry is more precise than the currency allows.
                this.BetAmount = null;
                this.ToWinAmount = null;
                this.ToWinLimited = false;

                this.IsBetAmountValid = false;
                this.BetAmountErrorMessage = "Bet amount must be a multiple of " + _currency.FullRoundTo + ".";
            }
            else
            {
                this.BetAmount = betAmount;
                // Winnings are the stake times the quoted odds, rounded toward zero and then
                // capped. For example, a stake of 10 at odds of 2.5 gives 25; with a maximum win
                // of 20, the amount becomes 20 and ToWinLimited is set.
                this.ToWinAmount = _currency.RoundFull( betAmount * (decimal)_odds, Currency.RoundDirection.TowardZero);
                if (this.ToWinAmount > _maxToWinAmount)
                {
                    this.ToWinAmount = _maxToWinAmount;
                    this.ToWinLimited = true;
                }
                else
                {
                    this.ToWinLimited = false;
                }
                // The minimum and maximum checks come after the win amount is computed, so an
                // out-of-range stake still shows its potential winnings next to the error. The
                // messages format each limit with the currency's format string.
                if (betAmount < MinBetAmount)
                {
                    this.IsBetAmountValid = false;
                    this.BetAmountErrorMessage = $"Minimum bet amount is {MinBetAmount.ToString(_currency.Format)}.";
                }
                else if (betAmount > MaxBetAmount)
                {
                    this.IsBetAmountValid = false;
                    this.BetAmountErrorMessage = $"Maximum bet amount is {MaxBetAmount.ToString(_currency.Format)}.";
                }
                else
                {
                    this.IsBetAmountValid = true;
                    this.BetAmountErrorMessage = null;
                }
            }
        }

    }
}
