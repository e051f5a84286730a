/*
 * Drives a screen that moves money between the player's MELNOVIK wallet and a master wallet.
 * Refresh loads balances from the player service, broadcasts them and picks a starting direction.
 * The amount text is revalidated whenever it is edited, whenever the destination wallet changes
 * and whenever the VmBalance taken from the container reports a new balance.
 * TransferCommandExecute asks for confirmation, sends a signed amount, broadcasts the returned
 * balance and pops the page. Both commands stay disabled while busy or refreshing, and Cleanup
 * detaches the handler attached to VmBalance in the constructor.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using System.ComponentModel;

namespace MELNOVIK.ViewModels.Account
{
    public class VmMasterWalletTransfer : VmStgBase
    {
        private readonly IApiServiceFactory _svcFactory;
        private readonly VmBalance _vmBalance;
        private readonly Currency _currency;
        private readonly NavigationService2 _nav;
        private readonly InteractionService _interact;
        private readonly VmNotification _notify;
        private readonly StringService _strings;

        /// <summary>
        /// Starts true, so both commands stay disabled until the first Refresh has finished.
        /// </summary>
        private bool _isRefreshing = true;

        private WalletType _fromWallet;
        private WalletType _toWallet;
        private string _transferAmountEdit;
        private decimal? _transferAmount;
        private bool _isTransferAmountValid;
        private string _transferAmountErrorMessage;

        private RelayCommand _swapDirectionCommand;
        private RelayCommand _transferCommand;

        public VmMasterWalletTransfer()
        {
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _vmBalance = SimpleIoc.Default.GetInstance<VmBalance>();
            _currency = SimpleIoc.Default.GetInstance<VmMain>().PlayerCurrency;
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();

            // Balance changes on VmBalance drive FromBalance, ToBalance and amount validation;
            // Cleanup removes this handler.
            _vmBalance.PropertyChanged += Balance_PropertyChanged;
        }

        public override void Cleanup()
        {
            _vmBalance.PropertyChanged -= Balance_PropertyChanged;
            base.Cleanup();
        }

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            // Re-queries both commands because their CanExecute checks IsRefreshing, which
            // OnIsBusyChanged does not cover.
            private set
            {
                if (_isRefreshing == value) return;

                _isRefreshing = value;
                RaisePropertyChanged(nameof(IsRefreshing));

                SwapDirectionCommand.RaiseCanExecuteChanged();
                TransferCommand.RaiseCanExecuteChanged();
            }
        }

        public WalletType FromWallet
        {
            get { return _fromWallet; }
            // Unlike ToWallet, this setter does not revalidate. Callers set FromWallet first and
            // ToWallet second, so the validation run by the ToWallet setter sees the new source
            // balance.
            private set
            {
                if (_fromWallet == value) return;

                _fromWallet = value;
                RaisePropertyChanged(nameof(FromWallet));
                RaisePropertyChanged(nameof(FromBalance));
            }
        }

        public decimal FromBalance
        {
            get
            {
                // Zero unless both balances are known. Otherwise the MELNOVIK wallet reads Balance
                // and any other wallet type reads MasterWalletBalance. Example: Balance 50 and
                // MasterWalletBalance 20 with FromWallet MELNOVIK give 50 here and 20 in
                // ToBalance.
                return _vmBalance.MasterWalletBalance.HasValue && _vmBalance.Balance.HasValue
                    ? _fromWallet == WalletType.MELNOVIK ? _vmBalance.Balance.Value : _vmBalance.MasterWalletBalance.Value
                    : 0m;
            }
        }

        public WalletType ToWallet
        {
            get { return _toWallet; }
            private set
            {
                if (_toWallet == value) return;

                _toWallet = value;
                RaisePropertyChanged(nameof(ToWallet));
                RaisePropertyChanged(nameof(ToBalance));

                // Every caller changes the source along with the destination, so the amount is
                // checked again against the new FromBalance.
                ValidateEnteredTransferAmount();
            }
        }

        public decimal ToBalance
        {
            get
            {
                return _vmBalance.MasterWalletBalance.HasValue && _vmBalance.Balance.HasValue
                    ? _toWallet == WalletType.MELNOVIK ? _vmBalance.Balance.Value : _vmBalance.MasterWalletBalance.Value
                    : 0m;
            }
        }

        public string TransferAmountEdit
        {
            get { return _transferAmountEdit; }
            set
            {
                if (_transferAmountEdit == value) return;

                _transferAmountEdit = value;
                RaisePropertyChanged(nameof(TransferAmountEdit));
                // Each edit reparses at once and updates TransferAmount, IsTransferAmountValid and
                // the error text.
                ValidateEnteredTransferAmount();
            }
        }

        /// <summary>
        /// Holds the parsed amount. It can be non-null while IsTransferAmountValid is false, when
        /// the amount exceeds FromBalance.
        /// </summary>
        public decimal? TransferAmount
        {
            get { return _transferAmount; }
            private set
            {
                if (_transferAmount == value) return;

                _transferAmount = value;
                RaisePropertyChanged(nameof(TransferAmount));
            }
        }

        public bool IsTransferAmountValid
        {
            get { return _isTransferAmountValid; }
            private set
            {
                if (_isTransferAmountValid == value) return;

                _isTransferAmountValid = value;
                RaisePropertyChanged(nameof(IsTransferAmountValid));
                // TransferCommand's CanExecute depends on this flag, so it is re-queried on every
                // change.
                TransferCommand.RaiseCanExecuteChanged();
            }
        }

        public string TransferAmountErrorMessage
        {
            get { return _transferAmountErrorMessage; }
            private set
            {
                if (_transferAmountErrorMessage != value)
                {
                    _transferAmountErrorMessage = value;
                    RaisePropertyChanged(nameof(TransferAmountErrorMessage));
                }
            }
        }

        public RelayCommand SwapDirectionCommand
        {
            get
            {
                return _swapDirectionCommand
                    ?? (_swapDirectionCommand = new RelayCommand(
                    SwapDirectionCommandExecute,
                    SwapDirectionCommandCanExecute));
            }
        }

        private bool SwapDirectionCommandCanExecute()
        {
            return !IsBusy && !IsRefreshing;
        }

        private void SwapDirectionCommandExecute()
        {
            // Flips the direction, keeping the assignment order described on FromWallet.
            if (FromWallet == WalletType.MELNOVIK)
            {
                FromWallet = WalletType.Master;
                ToWallet = WalletType.MELNOVIK;
            }
            else
            {
                FromWallet = WalletType.MELNOVIK;
                ToWallet = WalletType.Master;
            }
        }

        public RelayCommand TransferCommand
        {
            get
            {
                return _transferCommand
                    ?? (_transferCommand = new RelayCommand(
                    TransferCommandExecute,
                    TransferCommandCanExecute));
            }
        }

        private bool TransferCommandCanExecute()
        {
            return !IsBusy && !IsRefreshing && (IsTransferAmountValid);
        }

        private async void TransferCommandExecute()
        {
            // Stops when no amount has been parsed. CanExecute normally keeps the command disabled
            // through IsTransferAmountValid.
            if (!TransferAmount.HasValue) return;

            string fromWalletName;
            string toWalletName;
            // The localized wallet names are used only in the confirmation prompt.
            if (FromWallet == WalletType.MELNOVIK)
            {
                fromWalletName = _strings["MastWalletXfer.MelnovikWalletName"];
                toWalletName = _strings["MastWalletXfer.MasterWalletName"];
            }
            else
            {
                fromWalletName = _strings["MastWalletXfer.MasterWalletName"];
                toWalletName = _strings["MastWalletXfer.MelnovikWalletName"];
            }

            var confirmed = await _interact.QueryConfirmWalletTransfer(
                fromWalletName, toWalletName,
                TransferAmount.Value.ToString(_currency.Format));
            if (!confirmed) return;

            // Busy is entered only after the user confirms, so declining leaves the commands
            // enabled.
            AddBusy("Processing transfer");

            try
            {
                var svc = _svcFactory.CreateMobilePlayerService();
                // The sign carries the direction: the amount is sent positive when moving out of
                // the master wallet and negated when moving out of the MELNOVIK wallet. Example:
                // 25 moved from MELNOVIK to Master is sent as -25.
                var req = new MasterWalletTransferArgs
                {
                    Amount = FromWallet == WalletType.Master
                        ? TransferAmount.Value
                        : -TransferAmount.Value
                };
                var resp = await svc.MasterWalletTransfer(req);

                // The balance in the response is broadcast before the page closes, so subscribers
                // to BalanceUpdated can update.
                Messaging.Send(this, MessageType.BalanceUpdated, resp.Balance);

                await _interact.DisplayAlert("Success", "The transfer was successful.", "OK");
                await _nav.Pop();
            }
            catch (Exception e)
            {
                // On failure the page stays open with the entered amount, and the finally block
                // clears busy state.
                await _notify.HandleException(e);
            }
            finally
            {
                RemoveBusy("Processing transfer");
            }
        }

        /// <summary>
        /// The outer try/finally clears IsRefreshing even if HandleException itself throws. The
        /// inner catch reports any fetch error, including the case of a missing master wallet.
        /// </summary>
        public async Task Refresh()
        {
            IsRefreshing = true;
            try
            {
                try
                {
                    var svc = _svcFactory.CreateMobilePlayerService();

                    var resp = await svc.GetBalance();

                    if (!resp.MasterWalletBalance.HasValue)
                    {
                        // Without a master wallet balance there is nothing to transfer against.
                        // The throw is caught just below and reported through HandleException, and
                        // the direction is left as it was.
                        throw new InvalidOperationException("Not integrated with a master wallet.");
                    }

                    Messaging.Send(this, MessageType.BalanceUpdated, resp);

                    var fromWallet = WalletType.Master;
                    // The default direction is master to MELNOVIK. It flips only when the master
                    // wallet is exactly zero and the withdrawable balance is positive. Example:
                    // master 0 and withdrawable 10 start from MELNOVIK, while master 0 and
                    // withdrawable 0 keep master as the source.
                    if (resp.MasterWalletBalance == 0m && resp.WithdrawableBalance > 0m)
                    {
                        fromWallet = WalletType.MELNOVIK;
                    }

                    if (fromWallet == WalletType.Master)
                    {
                        FromWallet = WalletType.Master;
                        ToWallet = WalletType.MELNOVIK;
                    }
                    else
                    {
                        FromWallet = WalletType.MELNOVIK;
                        ToWallet = WalletType.Master;
                    }
                }
                catch (Exception e)
                {
                    await _notify.HandleException(e);
                }
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// Both commands read IsBusy, so each busy change re-queries them.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            SwapDirectionCommand.RaiseCanExecuteChanged();
            TransferCommand.RaiseCanExecuteChanged();
        }

        private void Balance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name means all properties changed, so it is handled like a
            // change to either balance.
            if (string.IsNullOrEmpty(e.PropertyName)
                || e.PropertyName == nameof(VmBalance.Balance)
                || e.PropertyName == nameof(VmBalance.MasterWalletBalance))
            {
                RaisePropertyChanged(nameof(FromBalance));
                RaisePropertyChanged(nameof(ToBalance));
                ValidateEnteredTransferAmount();
            }
        }

        private void ValidateEnteredTransferAmount()
        {
            // Blank input clears the amount and marks it invalid without setting an error message.
            if (string.IsNullOrWhiteSpace(_transferAmountEdit))
            {
                TransferAmount = null;
                IsTransferAmountValid = false;
                return;
            }

            // decimal.TryParse uses the current culture, so separators follow the device settings.
            // Text that does not parse falls through to "Invalid amount." at the end.
            if (decimal.TryParse(_transferAmountEdit, out var amount))
            {
                if (amount < 0m)
                {
                    TransferAmount = null;
                    IsTransferAmountValid = false;
                    TransferAmountErrorMessage = "Amount cannot be negative.";
                    return;
                }

                // An amount changed by rounding toward zero to the currency's step is more precise
                // than the currency allows, so it is rejected with the step in the message.
                var rounded = _currency.RoundFull(amount, Currency.RoundDirection.TowardZero);
                if (amount != rounded)
                {
                    TransferAmount = null;
                    IsTransferAmountValid = false;
                    TransferAmountErrorMessage = "Amount must be a multiple of " + _currency.FullRoundTo + ".";
                    return;
                }

                // Stored before the balance check, so an amount over the limit stays in
                // TransferAmount while the flag is false.
                TransferAmount = amount;

                var fromBalance = FromBalance;
                // Example: with FromBalance 40, entering 50 fails here and the message shows 40 in
                // the currency format, while entering 40 passes.
                if (TransferAmount > fromBalance)
                {
                    IsTransferAmountValid = false;
                    TransferAmountErrorMessage = "Maximum amount is " + fromBalance.ToString(_currency.Format) + ".";
                    return;
                }

                IsTransferAmountValid = true;
                TransferAmountErrorMessage = null;
                return;
            }

            TransferAmount = null;
            IsTransferAmountValid = false;
            TransferAmountErrorMessage = "Invalid amount.";
        }
    }
}
