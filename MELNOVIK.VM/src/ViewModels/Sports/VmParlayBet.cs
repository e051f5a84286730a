/*
 * Holds the editable state of a parlay or round-robin wager. The constructor turns the selected
 * legs and the server's potential bet into a list of bet type options, with the straight parlay
 * first and round-robin combinations by descending size, and selects one of them. Selecting an
 * option copies its odds multiplier and stake limits onto the bet and revalidates. Every change to
 * the stake text goes through ValidateEnteredBetAmount, which derives the bet, risk and to-win
 * amounts and the error message. ParlayBetTypeOption is the immutable description of one such
 * choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Sports
{
    public class VmParlayBet : VmMultiBetBase
    {
        #region Fields

        /// <summary>
        /// Initialised to 1 and the selected leg count, or to 0 and 0 when fewer than two legs are
        /// selected; only the fewer-than-two path reads them, to build its description.
        /// </summary>
        private int _numParlays;
        private int _comboSize;

        private ParlayBetTypeOption _selectedBetTypeOption;
        private decimal _minBetAmount;
        private decimal _maxBetAmount;
        private string _betAmountEdit;

        private RelayCommand _selectBetTypeCommand;

        #endregion Fields

        #region Constructors

        public VmParlayBet(PotentialParlayBet bet, Currency currency, int defaultNumBets = 0)
            : base(bet, currency)
        {
            // Only selected legs count. A parlay needs at least two, and with fewer the bet has no
            // type options.
            int numBets = Details.Count(d => d.IsSelected);
            if (numBets >= 2)
            {
                _numParlays = 1;
                _comboSize = numBets;

                var betTypeOptions = new List<ParlayBetTypeOption>();

                // Parlay
                if (PotentialBet.BetOddsMult > 0)
                {
                    // The last argument is the stake at which the payout cap is reached, MaxPayout
                    // divided by the odds multiplier and rounded; for example, a 1000 cap at a
                    // multiplier of 4 gives 250.
                    betTypeOptions.Add( new ParlayBetTypeOption(
                        1,
                        numBets,
                        PotentialBet.BetOddsMult,
                        PotentialBet.MinRisk,
                        PotentialBet.MaxRisk,
                        currency.RoundFull(PotentialBet.MaxPayout / (decimal)PotentialBet.BetOddsMult)));
                }
                else
                {
                    // With a non-positive multiplier the cap stake cannot be computed by division,
                    // so -1 is passed instead.
                    betTypeOptions.Add( new ParlayBetTypeOption(
                        1,
                        numBets,
                        PotentialBet.BetOddsMult,
                        PotentialBet.MinRisk,
                        PotentialBet.MaxRisk,
                        -1M));
                }

                // Round robin parlay(s)
                if (bet.RobinInfo != null)
                {
                    // Round-robin options follow the straight parlay, from the largest combo size
                    // down; for 4 legs, a server offering sizes 2 and 3 gives the order 1×4, then
                    // size 3, then size 2.
                    var comboSizes = bet.RobinInfo.ComboSizeInfos.OrderByDescending(x => x.ComboSize);
                    foreach (var comboSize in comboSizes)
                    {
                        betTypeOptions.Add(new ParlayBetTypeOption(
                            comboSize.NumBets,
                            comboSize.ComboSize,
                            comboSize.BetOddsMult,
                            comboSize.MinUnitStake,
                            comboSize.MaxUnitStake,
                            comboSize.MaxPayoutUnitStake));
                    }
                }

                BetTypeOptions = betTypeOptions;

                // Option constructors reject NumParlays below 1, so the default argument of 0
                // never matches and the straight parlay at index 0 is chosen.
                ParlayBetTypeOption defaultNumBetOption = BetTypeOptions.FirstOrDefault(o => o.NumParlays == defaultNumBets);
                SelectedBetTypeOption = (defaultNumBetOption != null) ? defaultNumBetOption : betTypeOptions[0];
            }
            else
            {
                _numParlays = 0;
                _comboSize = 0;
                // The backing field is still null here, so the setter returns at once and leaves
                // PotentialBet.BetOddsMult and the stake limits as they were.
                SelectedBetTypeOption = null;
                BetDescription = ParlayBetTypeOption.CalculateBetDescription(_numParlays, _comboSize);
            }

            // Pre-fills a stake only when an odds multiplier is in effect, using the configured
            // default when allowed and otherwise starting empty.
            if (Math.Abs(PotentialBet.BetOddsMult) > Double.Epsilon)
            {
				  if (Settings.AllowDefaultBetAmount) {
						ResetBetAmount(Settings.DefaultBetAmountSports);
				  }
				  else {
						ResetBetAmount();
				  }
			 }
        }

        #endregion Constructors

        #region Properties

        public override WagerType WagerType
        {
            get
            {
                // No option, or a single parlay, is a Parlay; any option with two or more parlays
                // is a RoundRobin.
                return (SelectedBetTypeOption == null || SelectedBetTypeOption.NumParlays == 0 ||
                    SelectedBetTypeOption.NumParlays == 1) ? WagerType.Parlay : WagerType.RoundRobin;
            }
        }

        /// <summary>
        /// Stays null when fewer than two legs are selected, which the count properties below turn
        /// into false and 0.
        /// </summary>
        public IList<ParlayBetTypeOption> BetTypeOptions { get; }

        /// <summary>
        /// True only when there is an actual choice; a lone straight parlay does not enable the
        /// selector.
        /// </summary>
        public bool HasBetTypeOptions
        {
            get { return BetTypeOptions != null && BetTypeOptions.Count > 1; }
        }

        public int BetTypeOptionCount
        {
            get { return BetTypeOptions?.Count ?? 0; }
        }

        public ParlayBetTypeOption SelectedBetTypeOption
        {
            get { return _selectedBetTypeOption; }
            set
            {
                // Reselecting the same option does nothing, so validation and change notifications
                // fire only on a real change.
                if (_selectedBetTypeOption == value)
                    return;

                _selectedBetTypeOption = value;

                RaisePropertyChanged("SelectedBetTypeOption");

                // Clearing the option zeroes the limits and the multiplier, which later leaves the
                // stake field empty with no error. BetDescription keeps its previous text.
                if (SelectedBetTypeOption == null)
                {
                    MinBetAmount = 0M;
                    MaxBetAmount = 0M;
                    PotentialBet.BetOddsMult = 0;
                }
                else
                {
                    // The multiplier and limits must be in place before ValidateEnteredBetAmount,
                    // which reads them to compute to-win and range errors.
                    PotentialBet.BetOddsMult = SelectedBetTypeOption.BetOddsMult;
                    BetDescription = SelectedBetTypeOption.Description;
                    MinBetAmount = SelectedBetTypeOption.MinBetAmount;
                    MaxBetAmount = SelectedBetTypeOption.MaxBetAmount;

                    ValidateEnteredBetAmount();
                }

                RaisePropertyChanged(() => WagerType);
                RaisePropertyChanged(() => CanEditBetAmounts);
            }
        }

        public decimal MinBetAmount
        {
            get { return _minBetAmount; }
            private set
            {
                if (_minBetAmount == value)
                    return;

                _minBetAmount = value;

                RaisePropertyChanged("MinBetAmount");
            }
        }

        public decimal MaxBetAmount
        {
            get { return _maxBetAmount; }
            private set
            {
                if (_maxBetAmount == value)
                    return;

                _maxBetAmount = value;

                RaisePropertyChanged("MaxBetAmount");
            }
        }

        public string BetAmountEdit
        {
            get { return _betAmountEdit; }
            set
            {
                if (_betAmountEdit == value)
                {
                    return;
                }

                // The value is stored before validation because ValidateEnteredBetAmount reads the
                // backing field.
                Set(() => BetAmountEdit, ref _betAmountEdit, value);

                ValidateEnteredBetAmount();
            }
        }

        #endregion Properties

        #region Commands

        public RelayCommand SelectBetTypeCommand
        {
            get
            {
                // Created once on first access and reused, so the view binds to the same command
                // instance.
                return _selectBetTypeCommand ??
                    (_selectBetTypeCommand = new RelayCommand(SelectBetTypeCommandExecute, SelectBetTypeCommandCanExecute));
            }
        }

        private bool SelectBetTypeCommandCanExecute()
        {
            return HasBetTypeOptions;
        }

        /// <summary>
        /// async void, so the selection is applied only after the picker dialog completes.
        /// </summary>
        private async void SelectBetTypeCommandExecute()
        {
            ParlayBetTypeOption selectedBetTypeOption = await _interact.QueryParlayBetType(
                BetTypeOptions);
            if (selectedBetTypeOption == null)
            {
                // Cancel was clicked, or some other error. Just do nothing.
                return;
            }

            SelectedBetTypeOption = selectedBetTypeOption;
        }

        #endregion Commands

        #region Helper methods

        protected override void ResetBetAmount(decimal? amount = null)
        {
            // A zero multiplier means no bet type is in effect, so any given amount is ignored and
            // the field is cleared.
            if (amount != null && Math.Abs(PotentialBet.BetOddsMult) > Double.Epsilon)
            {
                BetAmountEdit = amount.Value.ToString(Currency.EditFormat);
            }
            else
            {
                // clear the entry if there is no amount or OddsMult is zero (no bet type selected)
                BetAmountEdit = String.Empty;
            }

            ValidateEnteredBetAmount();
        }

        /// <summary>
        /// Every branch sets the full group of amount, to-win and error properties, so no value
        /// from an earlier entry survives.
        /// </summary>
        private void ValidateEnteredBetAmount()
        {
            if (SelectedBetTypeOption == null)
            {
                // This could happen if they select an error state from certain conditions.
                BetAmount = null;
                RiskAmount = null;
                ToWinAmount = null;
                ToWinLimited = false;
                ToWinLimitedMessage = String.Empty;
                IsBetAmountValid = false;
                BetAmountErrorMessage = null;
            }
            else if (String.IsNullOrWhiteSpace(_betAmountEdit))
            {
                BetAmount = null;
                RiskAmount = null;
                ToWinAmount = null;
                ToWinLimited = false;
                ToWinLimitedMessage = String.Empty;
                IsBetAmountValid = false;

                // Only show an error if they have a bet type selected, but no entered value.
                if (Math.Abs(PotentialBet.BetOddsMult) > Double.Epsilon)
                {
                    BetAmountErrorMessage = "Please enter a bet amount.";
                }
                else
                {
                    BetAmountErrorMessage = null;
                }
            }
            else
            {
                decimal enteredBetAmount;
                // Parsing follows the current culture. A parsed value that RoundFull would change
                // is rejected; for example, with a rounding unit of 1, 10.50 fails and 10 passes.
                if (Decimal.TryParse(_betAmountEdit, out enteredBetAmount))
                {
                    // Check for decimal round.
                    if (enteredBetAmount != Currency.RoundFull(enteredBetAmount))
                    {
                        BetAmount = null;
                        RiskAmount = null;
                        ToWinAmount = null;
                        ToWinLimited = false;
                        ToWinLimitedMessage = String.Empty;
                        IsBetAmountValid = false;
                        BetAmountErrorMessage = "Bet amount must be a multiple of " + Currency.FullRoundTo + ".";
                    }
                    else
                    {
                        BetAmount = enteredBetAmount;
                        // The entered value is a per-parlay stake, so the total risk is that value
                        // times the number of parlays; 10 on a 3-parlay round robin risks 30.
                        RiskAmount = enteredBetAmount * SelectedBetTypeOption.NumParlays;

                        // To-win uses the option's multiplier: a stake of 10 at a multiplier of 30
                        // gives 300. For a single parlay with a 200 cap this is cut to 200 and
                        // flagged as limited.
                        ToWinAmount = Currency.RoundFull(enteredBetAmount * (decimal)SelectedBetTypeOption.BetOddsMult);
                        // Slightly smarter to calculate if someone entered amount larger then max allowed win
                        if (SelectedBetTypeOption.NumParlays == 1 &&
                            PotentialBet.MaxPayout > 0 && ToWinAmount > PotentialBet.MaxPayout)
                        {
                            ToWinAmount = PotentialBet.MaxPayout;
                            ToWinLimited = true;
                            ToWinLimitedMessage = "WARNING: Win amount was limited by rule. You may be able to win the same amount while risking less.";
                        }
                        // Round robin wagers may always be limited by a maximum win amount
                        else if (SelectedBetTypeOption.NumParlays > 1)
                        {
                            ToWinLimited = true;
                            ToWinLimitedMessage = "WARNING: Round robin wagers may be subject to a maximum win amount. Please see confirmation page for win amount.";
                        }
                        else
                        {
                            ToWinLimited = false;
                            ToWinLimitedMessage = String.Empty;
                        }

                        // Limits apply to the per-parlay stake, not the total risk, and are
                        // checked after to-win is set, so an out-of-range amount still shows its
                        // amounts.
                        if (enteredBetAmount < MinBetAmount)
                        {
                            IsBetAmountValid = false;
                            BetAmountErrorMessage = "Minimum bet amount is " + MinBetAmount.ToString(Currency.Format) + ".";
                        }
                        else if (enteredBetAmount > MaxBetAmount)
                        {
                            IsBetAmountValid = false;
                            BetAmountErrorMessage = "Maximum bet amount is " + MaxBetAmount.ToString(Currency.Format) + ".";
                        }
                        else
                        {
                            IsBetAmountValid = true;
                            BetAmountErrorMessage = null;
                        }
                    }
                }
                else
                {
                    BetAmount = null;
                    RiskAmount = null;
                    ToWinAmount = null;
                    ToWinLimited = false;
                    ToWinLimitedMessage = String.Empty;
                    IsBetAmountValid = false;
                    BetAmountErrorMessage = "Invalid bet amount.";
                }
            }
        }

        #endregion Helper methods
    }

    /// <summary>
    /// Immutable description of one selectable bet type: how many parlays, of how many legs, with
    /// the multiplier and per-parlay stake limits that apply to it.
    /// </summary>
    public class ParlayBetTypeOption
    {
        internal ParlayBetTypeOption(int numParlays, int comboSize, double betOddsMult,
            decimal minBetAmount, decimal maxBetAmount, decimal maxPayoutBetAmount)
        {
            // At least one parlay is required; 0 is reserved for the no-type state and is only
            // passed straight to CalculateBetDescription.
            if (numParlays < 1)
            {
                throw new ArgumentException("Argument numParlays must be greater than 0.");
            }

            NumParlays = numParlays;
            ComboSize = comboSize;
            BetOddsMult = betOddsMult;
            MinBetAmount = minBetAmount;
            MaxBetAmount = maxBetAmount;
            MaxPayoutBetAmount = maxPayoutBetAmount;
        }

        public int NumParlays { get; }

        public int ComboSize { get; }

        public double BetOddsMult { get; }

        public decimal MinBetAmount { get; }

        public decimal MaxBetAmount { get; }

        public decimal MaxPayoutBetAmount { get; }

        public string Description
        {
            get { return CalculateBetDescription(NumParlays, ComboSize); }
        }

        /// <summary>
        /// 0 gives the bare "Parlay" label used when no type is available, 1 gives "1 Parlay of 4
        /// Teams", and 3 with size 3 gives "3 Parlays of 3 Teams".
        /// </summary>
        internal static string CalculateBetDescription(int numParlays, int comboSize)
        {
            switch (numParlays)
            {
                case 0:
                    return "Parlay";

                case 1:
                    return string.Format("1 Parlay of {0} Teams", comboSize);

                default:
                    return string.Format("{0} Parlays of {1} Teams", numParlays, comboSize);
            }
        }
    }
}
