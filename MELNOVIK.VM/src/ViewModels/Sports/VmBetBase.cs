/*
 * Base view model for one potential sports bet. It holds the entered bet, risk and to-win amounts,
 * the validation and error flags, and the state after the bet is sold, and it raises
 * PropertyChanged for each. Three commands read those flags, and the setters refresh the matching
 * command's can-execute state whenever a flag changes. The commands do no work themselves: they
 * raise internal events for subscribed code. That code reports results back through
 * OnBetSellSucceeded and the other On methods. Derived classes supply WagerType and ResetBetAmount
 * and change amounts through the protected setters.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Views;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Sports;
using MELNOVIK.Services;
using EVROLIN.Model;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace MELNOVIK.ViewModels.Sports
{
    public abstract class VmBetBase : VmStgBase
    {
        /// <summary>
        /// Resolved from the SimpleIoc default container in the constructor;
        /// OnDefaultBetAmountsUpdated reads its default-amount settings.
        /// </summary>
        protected readonly SettingsService Settings;

        /// <summary>
        /// Set once in the constructor and never null afterwards; its BetOddsMult gates editing and
        /// its Errors seed BetErrors.
        /// </summary>
        protected readonly PotentialBetBase PotentialBet;
        protected readonly Currency Currency;

        public abstract WagerType                                WagerType { get; }

        public virtual bool CanEditBetAmounts
        {
            get
            {
#region Implementation
                // Editing needs an unsold bet and a non-zero odds multiplier. For example, a
                // multiplier of 0.0 gives false, while 1.91 gives true as long as IsSold is false.
                // The absolute value is compared with double.Epsilon so that a negative multiplier
                // also counts as non-zero.
                return (!IsSold && (Math.Abs(PotentialBet.BetOddsMult) > double.Epsilon));
#endregion
            }
        }

        /// <summary>
        /// Null means no amount is set yet; OnDefaultBetAmountsUpdated relies on a null RiskAmount
        /// to decide whether to apply the default.
        /// </summary>
        private decimal? _betAmount, _riskAmount, _toWinAmount;
        public decimal? BetAmount
        {
            get
            {
#region Implementation
                return _betAmount;
#endregion
            }
            protected set
            {
#region Implementation
                // Returning on an equal value keeps the view from receiving redundant change
                // notifications; the other setters in this class follow the same pattern.
                if (_betAmount == value)
                    return;

                _betAmount = value;
                RaisePropertyChanged();
#endregion
            }
        }

        public decimal? RiskAmount
        {
            get
            {
#region Implementation
                return _riskAmount;
#endregion
            }
            protected set
            {
#region Implementation
                if (_riskAmount == value)
                    return;

                _riskAmount = value;
                RaisePropertyChanged();
#endregion
            }
        }

        public decimal? ToWinAmount
        {
            get
            {
#region Implementation
                return _toWinAmount;
#endregion
            }
            protected set
            {
#region Implementation
                if (_toWinAmount == value)
                    return;

                _toWinAmount = value;
                RaisePropertyChanged();
#endregion
            }
        }

        private bool _toWinLimited;
        public bool ToWinLimited
        {
            get
            {
#region Implementation
                return _toWinLimited;
#endregion
            }
            protected set
            {
#region Implementation
                if (_toWinLimited == value)
                    return;

                _toWinLimited = value;
                RaisePropertyChanged();
#endregion
            }
        }

        private string _toWinLimitedMessage;
        public string ToWinLimitedMessage
        {
            get
            {
#region Implementation
                return _toWinLimitedMessage;
#endregion
            }
            protected set
            {
#region Implementation
                if (_toWinLimitedMessage == value)
                    return;

                _toWinLimitedMessage = value;
                RaisePropertyChanged();
#endregion
            }
        }

        private bool _isBetAmountValid;
        public bool IsBetAmountValid
        {
            get
            {
#region Implementation
                return _isBetAmountValid;
#endregion
            }
            protected set
            {
#region Implementation
                if (_isBetAmountValid == value)
                    return;

                _isBetAmountValid = value;
                RaisePropertyChanged();

                // CreateBetCommandCanExecute reads this flag, so the command must be re-queried
                // here, or a bound button would keep its old enabled state.
                CreateBetCommand.RaiseCanExecuteChanged();
#endregion
            }
        }

        private string _betAmountErrorMessage;
        public string BetAmountErrorMessage
        {
            get
            {
#region Implementation
                return _betAmountErrorMessage;
#endregion
            }
            protected set
            {
#region Implementation
                if (_betAmountErrorMessage == value)
                    return;

                _betAmountErrorMessage = value;
                RaisePropertyChanged();
#endregion
            }
        }

        private bool _hasLineChangeErrors;
        public bool HasLineChangeErrors
        {
            get
            {
#region Implementation
                return _hasLineChangeErrors;
#endregion
            }
            protected set
            {
#region Implementation
                if (_hasLineChangeErrors == value)
                    return;

                _hasLineChangeErrors = value;
                RaisePropertyChanged();

                // AcceptLineChangesCommandCanExecute returns this flag directly, so its enabled
                // state is refreshed here.
                AcceptLineChangesCommand.RaiseCanExecuteChanged();
#endregion
            }
        }

        private List<ApiFault2> _betErrors = new List<ApiFault2>();
        public List<ApiFault2> BetErrors
        {
            get => _betErrors;
            // MvvmLight's Set assigns the value and raises PropertyChanged only when the value
            // differs. HasBetErrors is not recomputed here; its private setter is assigned only in
            // the constructor.
            set => Set(() => BetErrors, ref _betErrors, value);
        }

        private bool _hasBetErrors;
        public bool HasBetErrors
        {
            get
            {
#region Implementation
                return _hasBetErrors;
#endregion
            }
            private set
            {
#region Implementation
                if (_hasBetErrors == value)
                    return;

                _hasBetErrors = value;
                RaisePropertyChanged();

                // Bet errors block CreateBetCommand, so its can-execute state is re-queried.
                CreateBetCommand.RaiseCanExecuteChanged();
#endregion
            }
        }

        private bool _hasSelectionErrors;
        public bool HasSelectionErrors
        {
            get
            {
#region Implementation
                return _hasSelectionErrors;
#endregion
            }
            protected set
            {
#region Implementation
                if (_hasSelectionErrors == value)
                    return;

                _hasSelectionErrors = value;
                RaisePropertyChanged();

                CreateBetCommand.RaiseCanExecuteChanged();
#endregion
            }
        }

        private bool _isSold;
        public bool IsSold
        {
            get
            {
#region Implementation
                return _isSold;
#endregion
            }
            private set
            {
#region Implementation
                if (_isSold == value)
                    return;

                _isSold = value;
                RaisePropertyChanged();
                // CanEditBetAmounts is computed from IsSold and has no setter, so its change must
                // be announced explicitly here.
                RaisePropertyChanged(() => CanEditBetAmounts);

                // Selling enables ResetSoldCommand and disables CreateBetCommand, and unselling
                // reverses both, so both are re-queried.
                ResetSoldCommand.RaiseCanExecuteChanged();
                CreateBetCommand.RaiseCanExecuteChanged();

                // Unselling clears the ticket number and sale time. SoldRiskAmount,
                // SoldToWinAmount and ToWinLimited keep their last values.
                if (_isSold == false)
                {
                    SoldEtsn = null;
                    SoldDateTime = null;
                }
#endregion
            }
        }

        private string _soldEtsn;
        public string SoldEtsn
        {
            get
            {
#region Implementation
                return _soldEtsn;
#endregion
            }
            private set
            {
#region Implementation
                if (_soldEtsn == value)
                    return;

                _soldEtsn = value;
                RaisePropertyChanged();
#endregion
            }
        }

        private DateTime? _soldDateTime;
        public DateTime? SoldDateTime
        {
            get
            {
#region Implementation
                return _soldDateTime;
#endregion
            }
            private set
            {
#region Implementation
                // Same skip-on-equal rule as the other setters, written as a positive check.
                if (_soldDateTime != value)
                {
                    _soldDateTime = value;
                    RaisePropertyChanged();
                }
#endregion
            }
        }

        private decimal _soldRiskAmount;
        public decimal SoldRiskAmount
        {
            get
            {
#region Implementation
                return _soldRiskAmount;
#endregion
            }
            private set
            {
#region Implementation
                if (_soldRiskAmount == value)
                    return;

                _soldRiskAmount = value;
                RaisePropertyChanged();
#endregion
            }
        }

        private decimal _soldToWinAmount;
        public decimal SoldToWinAmount
        {
            get
            {
#region Implementation
                return _soldToWinAmount;
#endregion
            }
            private set
            {
#region Implementation
                if (_soldToWinAmount == value)
                    return;

                _soldToWinAmount = value;
                RaisePropertyChanged();
#endregion
            }
        }

        private bool _canSell;
        public bool CanSell
        {
            get
            {
#region Implementation
                return _canSell;
#endregion
            }
            private set
            {
#region Implementation
                if (_canSell == value)
                    return;

                _canSell = value;
                RaisePropertyChanged();
#endregion
            }
        }

        private RelayCommand _createBetCommand;
        public RelayCommand CreateBetCommand
        {
            get
            {
#region Implementation
                // Created lazily on first access and reused afterwards. The flag setters call
                // RaiseCanExecuteChanged on it, which creates it if it does not exist yet.
                return _createBetCommand
                    ?? (_createBetCommand = new RelayCommand(
                        CreateBetCommandExecute,
                        CreateBetCommandCanExecute));
#endregion
            }
        }

        private bool CreateBetCommandCanExecute()
        {
#region Implementation
            // This predicate also stores its result in CanSell, so CanSell changes only when
            // something queries the command. For example, a valid amount on an unsold bet with no
            // bet or selection errors yields true; any single failing condition yields false.
            CanSell = IsBetAmountValid
                && !IsSold
                && !HasBetErrors
                && !HasSelectionErrors;

            return CanSell;
#endregion
        }

        private void CreateBetCommandExecute()
        {
#region Implementation
            // The null-conditional call means nothing happens when no handler is subscribed.
            CreateBetRequested?.Invoke(this, EventArgs.Empty);
#endregion
        }

        private RelayCommand _acceptLineChangesCommand;
        public RelayCommand AcceptLineChangesCommand
        {
            get
            {
#region Implementation
                return _acceptLineChangesCommand
                    ?? (_acceptLineChangesCommand = new RelayCommand(
                        AcceptLineChangesCommandExecute,
                        AcceptLineChangesCommandCanExecute));
#endregion
            }
        }

        private bool AcceptLineChangesCommandCanExecute()
        {
#region Implementation
            // Enabled only while line-change errors are flagged.
            return HasLineChangeErrors;
#endregion
        }

        private void AcceptLineChangesCommandExecute()
        {
#region Implementation
            AcceptLineChangesRequested?.Invoke(this, EventArgs.Empty);
#endregion
        }

        private RelayCommand _resetSoldCommand;
        public RelayCommand ResetSoldCommand
        {
            get
            {
#region Implementation
                return _resetSoldCommand
                    ?? (_resetSoldCommand = new RelayCommand(
                        ResetSoldCommandExecute,
                        ResetSoldCommandCanExecute));
#endregion
            }
        }

        private bool ResetSoldCommandCanExecute()
        {
#region Implementation
            // Resetting is offered only after a sale.
            return IsSold;
#endregion
        }

        private void ResetSoldCommandExecute()
        {
#region Implementation
            // Resetting does not clear IsSold here; it only asks subscribers to regenerate,
            // through the same event that derived classes can raise.
            RaiseRegenerateRequested();
#endregion
        }

        /// <summary>
        /// Internal, so only code in this assembly can subscribe; RaiseRegenerateRequested is
        /// protected so derived classes can raise it too.
        /// </summary>
        internal event EventHandler RegenerateRequested;
        protected void RaiseRegenerateRequested()
        {
#region Implementation
            RegenerateRequested?.Invoke(this, EventArgs.Empty);
#endregion
        }
        internal event EventHandler CreateBetRequested;
        internal event EventHandler AcceptLineChangesRequested;

        /// <summary>
        /// Implemented by derived classes to reset the entered amounts. OnDefaultBetAmountsUpdated
        /// passes the configured default, and the parameter defaults to null when no amount is
        /// given.
        /// </summary>
        protected abstract void ResetBetAmount( decimal? amount = null );

        protected VmBetBase( PotentialBetBase bet, Currency currency )
        {
            // Settings is resolved before any flag is set, so it is available as soon as
            // construction finishes.
            Settings = SimpleIoc.Default.GetInstance<SettingsService>();
            
            // Both arguments are required; passing null for either throws ArgumentNullException
            // naming the parameter.
            PotentialBet = bet ?? throw new ArgumentNullException( "bet" );
            Currency = currency ?? throw new ArgumentNullException( "currency" );

            // The errors are copied into a new list, so later changes to bet.Errors do not alter
            // BetErrors. Setting HasBetErrors here also creates CreateBetCommand and refreshes its
            // state.
            if ((bet.Errors != null) && (bet.Errors.Count > 0))
            {
                BetErrors = new List<ApiFault2>( bet.Errors );
                HasBetErrors = true;
            }
            else
            {
                BetErrors = new List<ApiFault2>();
                HasBetErrors = false;
            }

            IsSold = false;
        }

        /// <summary>
        /// Empty hook for derived classes; the base class does nothing when a bet is created.
        /// </summary>
        internal virtual void OnBetCreated( WagerUnsold wager ) { }

        /// <summary>
        /// Empty hook for derived classes; a failed sale leaves the base state unchanged.
        /// </summary>
        internal virtual void OnBetSellFailed( WagerUnsold wager ) { }

        internal virtual void OnBetSellSucceeded( SellBetResp resp )
        {
#region Implementation
            // IsSold is set first, so both commands and CanEditBetAmounts update before the sale
            // details are filled in. Because the value is true, the setter does not clear SoldEtsn
            // or SoldDateTime.
            IsSold = true;
            
            SoldEtsn = resp.ETSN;
            // The sale time from the response is converted to the device's local time zone before
            // it is shown.
            SoldDateTime = TimeZoneInfo.ConvertTime(resp.SoldDt, TimeZoneInfo.Local);
            SoldRiskAmount = resp.Wager.RiskAmount;
            SoldToWinAmount = resp.Wager.WinAmount;

            // Records whether the response marked the win amount as limited.
            ToWinLimited = resp.Wager.WinAmountLimited;
#endregion
        }

        internal void OnDefaultBetAmountsUpdated()
        {
#region Implementation
            // The default is applied only when no risk amount exists and the setting allows it, so
            // an amount already entered is never overwritten. For example, a null RiskAmount with
            // a default of 10 calls ResetBetAmount(10), while an entered risk of 5 leaves the
            // amounts unchanged.
            if (RiskAmount == null && Settings.AllowDefaultBetAmount)
            {
                this.ResetBetAmount(Settings.DefaultBetAmountSports);
            }
#endregion
        }
    }
}
