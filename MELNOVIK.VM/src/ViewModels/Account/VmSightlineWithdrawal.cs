/*
 * Drives a Sightline withdrawal screen. The constructor and every later refresh go through
 * Initialize, which loads the enrollment info into the base class, sets the minimum and maximum
 * limits, and clears the amount field. Each limit setter pushes its value into the matching amount
 * validation rule and revalidates the field. The withdraw command is re-evaluated whenever busy
 * state, enrollment, balance, amount or amount validity changes. Running the command confirms with
 * the user, calls the cashier service, refreshes limits from any returned info, broadcasts the new
 * balance, shows a success alert and pops the page.
 */
using GalaSoft.MvvmLight.Command;
using MELNOVIK.MVVM;
using MELNOVIK.ServiceModel;
using MELNOVIK.Services;
using System;
using System.Linq;
using System.Linq.Expressions;
using MELNOVIK.Model.Cashier;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.ViewModels.Account
{
    /// <summary>Sightline withdrawals</summary>
    public class VmSightlineWithdrawal : VmSightlineTransBase
    {
        private decimal _minWithdrawalAmount;
        private decimal _maxWithdrawalAmount;
        private RelayCommand _withdrawCommand;
        /// <summary>
        /// Holds the server's maximum before it is capped by the balance, so the cap can be
        /// recomputed when the balance changes.
        /// </summary>
        private decimal _sightlineMaxWithdrawal;

        public VmSightlineWithdrawal(GetSightlineWithdrawalInfoResp sightlineWithdrawalInfo)
        {
            if (sightlineWithdrawalInfo == null)
                throw new ArgumentNullException(nameof(sightlineWithdrawalInfo));

            Initialize(sightlineWithdrawalInfo);
        }

        /// <summary>
        /// Called again after a successful withdrawal, after a failed one that returned fresh info,
        /// and after enrollment funding, so all state is rebuilt from the given response each time.
        /// </summary>
        private void Initialize(GetSightlineWithdrawalInfoResp sightlineWithdrawalInfo)
        {
            base.Initialize(sightlineWithdrawalInfo.SightlineInfo);
            _sightlineMaxWithdrawal = sightlineWithdrawalInfo.MaxWithdrawal;
            MinWithdrawalAmount = sightlineWithdrawalInfo.MinWithdrawal;
            // The limit is capped by the balance. For example, a server maximum of 500 with a
            // balance of 120 gives a maximum of 120.
            MaxWithdrawalAmount = Math.Min(sightlineWithdrawalInfo.MaxWithdrawal, AccountBalance);

            //clear amount edit
            AmountEdit.Initialize(null);
        }

        public bool CanWithdraw
        {
            get
            {
                // Only enrollment and the minimum are checked here. The maximum is enforced
                // through the amount validation rule instead.
                return EnrollmentStatus == SightlineEnrollmentStatus.Enrolled
                    && AccountBalance >= MinWithdrawalAmount;
            }
        }

        public SightlineCannotWithdrawReason CannotWithdrawReason
        {
            get
            {
                // Enrollment is checked first, so an account that is not enrolled reports
                // NotEnrolled even when its balance is also too low.
                if (EnrollmentStatus != SightlineEnrollmentStatus.Enrolled)
                    return SightlineCannotWithdrawReason.NotEnrolled;

                if (AccountBalance < MinWithdrawalAmount)
                    return SightlineCannotWithdrawReason.AccountBalanceBelowMinDeposit;

                return SightlineCannotWithdrawReason.None;
            }
        }

        public string CannotWithdrawReasonString
        {
            get
            {
                switch (CannotWithdrawReason)
                {
                    case SightlineCannotWithdrawReason.NotEnrolled:
                        return _strings["SightlineWithdrawal.CantWithdraw.NotEnrolled"];

                    case SightlineCannotWithdrawReason.AccountBalanceBelowMinDeposit:
                        return string.Format(_strings["SightlineWithdrawal.CantWithdraw.AccountBalanceBelowMin"],
                             MinWithdrawalAmount.ToString(_settings.Currency.Format));

                    default:
                        // Reached for None, so the message is null whenever a withdrawal is
                        // possible.
                        return null;
                }
            }
        }

        public decimal MinWithdrawalAmount
        {
            get { return _minWithdrawalAmount; }
            private set
            {
                // Returning early on an unchanged value avoids repeated notifications and repeated
                // revalidation when Initialize sets the same limits again.
                if (_minWithdrawalAmount == value)
                    return;

                _minWithdrawalAmount = value;

                // CanWithdraw and both reason properties depend on the minimum, so each is
                // re-raised along with it.
                RaisePropertyChanged(nameof(MinWithdrawalAmount));
                RaisePropertyChanged(() => CanWithdraw);
                RaisePropertyChanged(() => CannotWithdrawReason);
                RaisePropertyChanged(() => CannotWithdrawReasonString);

                WithdrawCommand.RaiseCanExecuteChanged();

                // The rule's value and message are updated before Validate, so the field is
                // checked against the new minimum at once.
                _amountMinimumRule.MinimumValue = value;
                _amountMinimumRule.ValidationMessage = "Minimum withdrawal amount is " + value.ToString(_settings.Currency.Format);
                AmountEdit.Validate();
            }
        }

        public decimal MaxWithdrawalAmount
        {
            get { return _maxWithdrawalAmount; }
            private set
            {
                if (_maxWithdrawalAmount == value)
                    return;

                _maxWithdrawalAmount = value;

                RaisePropertyChanged(nameof(MaxWithdrawalAmount));

                // Updated before Validate, as with the minimum, so an amount above the new cap
                // becomes invalid right away.
                _amountMaximumRule.MaximumValue = value;
                _amountMaximumRule.ValidationMessage = "Maximum withdrawal amount is "+ value.ToString(_settings.Currency.Format);
                AmountEdit.Validate();
            }
        }

        public RelayCommand WithdrawCommand
        {
            get
            {
                // Created on first access and then reused, so every RaiseCanExecuteChanged call
                // reaches the same instance the view is bound to.
                return _withdrawCommand ?? (
                    _withdrawCommand = new RelayCommand(
                        WithdrawCommandExecute,
                        WithdrawCommandCanExecute));
            }
        }

        private bool WithdrawCommandCanExecute()
        {
            // The empty check is needed on top of IsValid, so the command stays disabled while the
            // field is blank.
            return !IsBusy && CanWithdraw && AmountEdit.IsValid
                && !string.IsNullOrEmpty(AmountEdit.Value);
        }

        private async void WithdrawCommandExecute()
        {
            // An amount that cannot be parsed returns before the busy state is set, so there is
            // nothing to undo.
            if (!decimal.TryParse(AmountEdit.Value, out decimal withdrawalAmount))
                return;

            // Paired with the RemoveBusy call in finally using the same text. It sets IsBusy,
            // which disables the command while the withdrawal runs.
            AddBusy("Transferring funds...");

            try
            {
                //confirm with user
                string msg = string.Format(_strings["SightlineWithdrawal.ConfirmMessageFormat"],
                    withdrawalAmount.ToString(_settings.Currency.Format));
                string title = _strings["SightlineWithdrawal.ConfirmTitle"];
                // If the user declines, the method returns and finally still clears the busy
                // state.
                if (!await _interact.Confirm(
                        title,
                        msg,
                        "Yes",
                        "No"))
                {
                    return;
                }

                //move funds
                var args = new SightlineWithdrawalArgs
                {
                    WithdrawalAmount = withdrawalAmount,
                };

                var resp = await _svcFactory.CreateMobileCashierService().SightlineWithdrawal(args);

                //update display
                if (resp.ProcessorData.TryGetValue("GetSightlineWithdrawalInfoResp", out var data)
                    && data is GetSightlineWithdrawalInfoResp sightlineInfo)
                {
                    Initialize(sightlineInfo);
                }

                // Tells other listeners about the new balance returned by the service.
                Messaging.Send(this, MessageType.BalanceUpdated, resp.NewAccountBalance);

                msg = string.Format(_strings["SightlineWithdrawal.SuccessMessageFormat"],
                    withdrawalAmount.ToString(_settings.Currency.Format));
                title = _strings["SightlineWithdrawal.SuccessTitle"];
                await _interact.DisplayAlert(title, msg, "OK");

                await _nav.Pop();
            }
            catch (ApiFaultException2 ex)
            {
                // A fault can also carry refreshed info, so limits are updated before the error is
                // shown.
                if (ex.Properties.TryGetValue("GetSightlineWithdrawalInfoResp", out var data)
                    && data is GetSightlineWithdrawalInfoResp sightlineInfo)
                {
                    Initialize(sightlineInfo);
                }

                await _notify.HandleException("Withdrawal Failed", ex);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Transferring funds...");
            }
        }

        /// <summary>
        /// This hook and the ones after it re-evaluate the command, because each changes an input
        /// of WithdrawCommandCanExecute.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            WithdrawCommand.RaiseCanExecuteChanged();
        }

        protected override void OnIsEnrolledChanged()
        {
            base.OnIsEnrolledChanged();

            RaisePropertyChanged(() => CanWithdraw);
            RaisePropertyChanged(() => CannotWithdrawReason);
            RaisePropertyChanged(() => CannotWithdrawReasonString);
            WithdrawCommand.RaiseCanExecuteChanged();
        }

        protected override void OnBalanceChanged()
        {
            base.OnBalanceChanged();

            // The cap is recomputed from the stored server limit rather than the current maximum,
            // so the cap can rise again as the balance grows. For example, with a limit of 500, a
            // balance moving from 120 to 300 raises the maximum from 120 to 300.
            MaxWithdrawalAmount = Math.Min(_sightlineMaxWithdrawal, AccountBalance);
            RaisePropertyChanged(() => CanWithdraw);
            RaisePropertyChanged(() => CannotWithdrawReason);
            RaisePropertyChanged(() => CannotWithdrawReasonString);
            WithdrawCommand.RaiseCanExecuteChanged();
        }

        protected override void OnAmountChanged()
        {
            base.OnAmountChanged();
            WithdrawCommand.RaiseCanExecuteChanged();
        }

        protected override void OnAmountValidityChanged()
        {
            base.OnAmountValidityChanged();
            WithdrawCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// After enrollment funding, the screen is rebuilt from the withdrawal part of the funding
        /// response.
        /// </summary>
        protected override void AfterEnrollFund(SightlinePostEnrollmentFundingResp args)
        {
            Initialize(args.WithdrawalInfo);
        }

        protected override async void OnEmailAddressVerified(object sender)
        {
            AddBusy("Please wait...");
            try
            {
                var resp = await _svcFactory.CreateMobileCashierService().GetSightlineWithdrawalInfo();
                // Only the base enrollment info is refreshed here; the limits and the amount field
                // are left as they were.
                base.Initialize(resp.SightlineInfo);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                RemoveBusy("Please wait...");
            }           
        }
    }
}
