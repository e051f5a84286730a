/*
 * An abstract base view model for Sightline transfer screens. It resolves its services from the
 * SimpleIoc container and listens to the shared balance view model, email-verified messages and
 * the amount field. Initialize copies enrollment and funding status from a GetSightlineInfoResp.
 * Setters that actually change a value raise notifications for the properties that depend on it
 * and refresh the commands' can-execute state. The enroll-fund command shows a modal payment web
 * view, waits for its result and passes that result to the derived class. Derived classes react
 * through the protected virtual hooks, and Cleanup must run to detach the balance handler and the
 * message subscription.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;

using MELNOVIK.AppServices;
using MELNOVIK.AppsFlyer;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;
using MELNOVIK.MVVM;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.Validation;

namespace MELNOVIK.ViewModels.Account
{
    public abstract class VmSightlineTransBase : VmStgBase
    {
        /// <summary>
        /// This is a shared instance. Its PropertyChanged handler is attached in the constructor
        /// and detached only in Cleanup.
        /// </summary>
        private readonly VmBalance _vmBalance;
        protected readonly SettingsService _settings;
        protected readonly StringService _strings;
        protected readonly IApiServiceFactory _svcFactory;
        protected readonly NavigationService2 _nav;
        protected readonly VmNotification _notify;
        protected readonly InteractionService _interact;
        protected readonly IEventTrackerService _eventTracker;
        protected readonly VmMain _main;

        /// <summary>
        /// The backing fields change only through private setters, which ignore values equal to the
        /// current one.
        /// </summary>
        private SightlineEnrollFundAccountStatus _enrollFundStatus;
        private SightlineEnrollmentStatus _enrollmentStatus;
        private decimal _sightlineBalance;
        private DateTimeOffset _sightlineBalance_asOf;

        /// <summary>
        /// These rules are kept as fields so that derived classes hold the same instances
        /// AmountEdit validates with. The constructor adds them after the parse rule and the
        /// negativity rule.
        /// </summary>
        protected readonly DecimalMinimumRule _amountMinimumRule = new DecimalMinimumRule();
        protected readonly DecimalMaximumRule _amountMaximumRule = new DecimalMaximumRule();

        public ValidatableObject<string> AmountEdit { get; } = new ValidatableObject<string>(true);

        /// <summary>
        /// Called only when ExecuteEnrollFund returns without throwing, while the web view modal is
        /// still shown.
        /// </summary>
        protected abstract void AfterEnrollFund(SightlinePostEnrollmentFundingResp args);
        /// <summary>
        /// Invoked through the EmailAddressVerified message subscription made in the constructor.
        /// </summary>
        protected abstract void OnEmailAddressVerified(object sender);

        protected VmSightlineTransBase()
        {
            _vmBalance = SimpleIoc.Default.GetInstance<VmBalance>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _eventTracker = DependencyService.Get<IEventTrackerService>();

            Messaging.Subscribe(this, MessageType.EmailAddressVerified, OnEmailAddressVerified);

            // Rules are added in this order: parse, negativity, minimum, then maximum.
            AmountEdit.Validations.Add(new IsValidDecimalOrNullRule() { ValidationMessage = "Invalid amount." });
            AmountEdit.Validations.Add(new IsNotNegativeDecimalRule() { ValidationMessage = "Amount cannot be negative." });
            AmountEdit.Validations.Add(_amountMinimumRule);
            AmountEdit.Validations.Add(_amountMaximumRule);
            AmountEdit.PropertyChanged += AmountEdit_PropertyChanged;

            _vmBalance.PropertyChanged += VmBalance_PropertyChanged;

            // Read once at construction, so later changes to VmMain.IsDefaultBetEnabled are not
            // reflected. When it is disabled, menuImage is an empty string.
            IsMenuIconEnabled = _main.IsDefaultBetEnabled;
            menuImage = IsMenuIconEnabled ? "ic_menu.png" : string.Empty;
        }

        /// <summary>
        /// Without these detaches, the shared VmBalance keeps a reference to this instance and
        /// keeps calling its handler.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            _vmBalance.PropertyChanged -= VmBalance_PropertyChanged;
            Messaging.Unsubscribe(this, MessageType.EmailAddressVerified);
        }

        public bool IsMenuIconEnabled { get; }
        public string menuImage { get; }

        /// <summary>
        /// Throws on a null response. Balance data is used only when the status is Enrolled. For
        /// example, Enrolled with a null Balance and null BalanceAsOf gives a balance of 0 stamped
        /// with the current UTC time. Any other status gives 0 and DateTimeOffset.MinValue.
        /// </summary>
        protected void Initialize(GetSightlineInfoResp sightlineInfo)
        {
            if (sightlineInfo == null)
            {
                throw new ArgumentNullException(nameof(sightlineInfo));
            }

            // EnrollFundStatus is set first. The EnrollmentStatus setter then calls
            // OnIsEnrolledChanged before the balance lines below run, so an override still sees
            // the previous balance values.
            EnrollFundStatus = sightlineInfo.EnrollFundStatus;
            EnrollmentStatus = sightlineInfo.EnrollmentStatus;
            if (EnrollmentStatus == SightlineEnrollmentStatus.Enrolled)
            {
                SightlineBalance = sightlineInfo.Balance ?? 0;
                // DateTime.UtcNow converts implicitly to a DateTimeOffset with a zero offset.
                SightlineBalanceAsOf = sightlineInfo.BalanceAsOf ?? DateTime.UtcNow;
            }
            else
            {
                SightlineBalance = 0;
                SightlineBalanceAsOf = DateTimeOffset.MinValue;
            }
        }

        /// <summary>
        /// Resolves VmMain from the container on every read instead of using the cached _main
        /// field.
        /// </summary>
        public RelayCommand MenuCommand => GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<VmMain>().MenuCommand;

        public SightlineEnrollFundAccountStatus EnrollFundStatus
        {
            get => _enrollFundStatus;
            private set
            {
                if (_enrollFundStatus == value)
                {
                    return;
                }
                _enrollFundStatus = value;
                RaisePropertyChanged();
                // Both derived flags and both commands depend on this status, so they are
                // refreshed whenever it changes.
                RaisePropertyChanged(() => IsNavToContactInfoAvailable);
                RaisePropertyChanged(() => IsEnrollAvailable);
                ContactInfoCommand.RaiseCanExecuteChanged();
                EnrollFundCommand.RaiseCanExecuteChanged();
            }
        }

        public SightlineEnrollmentStatus EnrollmentStatus
        {
            get => _enrollmentStatus;
            private set
            {
                if (_enrollmentStatus == value)
                {
                    return;
                }
                _enrollmentStatus = value;
                RaisePropertyChanged();
                RaisePropertyChanged(() => IsEnrollAvailable);
                OnIsEnrolledChanged();
            }
        }

        /// <summary>
        /// Uses the same status test as ContactInfoCommandCanExecute, but without the IsBusy check.
        /// </summary>
        public bool IsNavToContactInfoAvailable => EnrollFundStatus == SightlineEnrollFundAccountStatus.Unknown || EnrollFundStatus == SightlineEnrollFundAccountStatus.Invalid;

        /// <summary>
        /// True only for the Ok funding status combined with NotEnrolled. For example, Ok with
        /// Enrolled gives false.
        /// </summary>
        public bool IsEnrollAvailable => EnrollFundStatus == SightlineEnrollFundAccountStatus.Ok && EnrollmentStatus == SightlineEnrollmentStatus.NotEnrolled;

        public decimal SightlineBalance
        {
            get => _sightlineBalance;
            private set
            {
                if (_sightlineBalance == value)
                {
                    return;
                }
                _sightlineBalance = value;
                RaisePropertyChanged();
            }
        }

        public DateTimeOffset SightlineBalanceAsOf
        {
            get => _sightlineBalance_asOf;
            private set
            {
                if (_sightlineBalance_asOf == value)
                {
                    return;
                }
                _sightlineBalance_asOf = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A null withdrawable balance is shown as zero. Changes reach bindings through
        /// VmBalance_PropertyChanged.
        /// </summary>
        public decimal AccountBalance => _vmBalance.WithdrawableBalance ?? decimal.Zero;

        private RelayCommand _contactInfoCommand;
        /// <summary>
        /// The command is created lazily on first access, and later reads return that same
        /// instance.
        /// </summary>
        public RelayCommand ContactInfoCommand =>
            _contactInfoCommand ?? (_contactInfoCommand = new RelayCommand(
                ContactInfoCommandExecute, ContactInfoCommandCanExecute));

        private bool ContactInfoCommandCanExecute()
        {
            return !IsBusy &&
                   (EnrollFundStatus == SightlineEnrollFundAccountStatus.Unknown ||
                    EnrollFundStatus == SightlineEnrollFundAccountStatus.Invalid);
        }

        private void ContactInfoCommandExecute()
        {
            _nav.NavigateContactInfo();
        }

        private RelayCommand _enrollFundCommand;
        public RelayCommand EnrollFundCommand =>
            _enrollFundCommand ?? (_enrollFundCommand = new RelayCommand(
                EnrollFundCommandExecute, EnrollFundCommandCanExecute));

        private bool EnrollFundCommandCanExecute()
        {
            return !IsBusy;
        }

        /// <summary>
        /// This is async void, so every exception has to be caught here. The inner try pops the
        /// modal even when the enroll call or AfterEnrollFund fails. The outer try handles failures
        /// while building or pushing the view. The busy message passed to RemoveBusy matches the
        /// one passed to AddBusy.
        /// </summary>
        private async void EnrollFundCommandExecute()
        {
            AddBusy("Please wait...");
            try
            {
                VmPaymentWebView<SightlinePostEnrollmentFundingResp> vm = new VmSightlineWebView(
                    new SightlinePaymentService());

                await _nav.PushModal(ViewKey.SightlineWebView, vm);
                try
                {
                    SightlinePostEnrollmentFundingResp resp;
                    // The token source is tied to this view model and is disposed as soon as the
                    // awaited call completes.
                    using (CancelOnCleanupTokenSource cts = new CancelOnCleanupTokenSource(this))
                    {
                        resp = await vm.ExecuteEnrollFund(cts.Token);
                    }

                    AfterEnrollFund(resp);
                }
                catch (Exception ex)
                {
                    await _notify.HandleException(ex);
                }
                finally
                {
                    _nav.PopModal();
                }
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

        /// <summary>
        /// Both commands check IsBusy, so their can-execute state is refreshed whenever it changes.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            ContactInfoCommand.RaiseCanExecuteChanged();
            EnrollFundCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// These hooks do nothing by default. Derived classes override the ones they need.
        /// </summary>
        protected virtual void OnIsEnrolledChanged()
        { }

        protected virtual void OnBalanceChanged()
        { }

        protected virtual void OnAmountChanged()
        { }

        protected virtual void OnAmountValidityChanged()
        { }

        private void VmBalance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty or null property name means all properties changed, so that case is treated
            // like a WithdrawableBalance change.
            if (string.IsNullOrEmpty(e.PropertyName) ||
                e.PropertyName == nameof(VmBalance.WithdrawableBalance))
            {
                RaisePropertyChanged(() => AccountBalance);
                OnBalanceChanged();
            }
        }

        private void AmountEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change to Value triggers validation before the derived class is told about the
            // new amount. A change to IsValid only calls the validity hook.
            if (e.PropertyName == nameof(AmountEdit.Value))
            {
                AmountEdit.Validate();
                OnAmountChanged();
            }
            else if (e.PropertyName == nameof(AmountEdit.IsValid))
            {
                OnAmountValidityChanged();
            }
        }
    }
}
