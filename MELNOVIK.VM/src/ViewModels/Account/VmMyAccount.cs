/*
 * Backs the account menu page. It exposes VmBalance and commands that navigate to contact info,
 * pending tickets, account history, password change, master wallet transfer, deposit and
 * withdrawal. The transfer, deposit and withdrawal entries are shown only for a KYC-verified
 * player whose configuration enables them. These flags are computed once in the constructor and
 * also serve as the CanExecute of the matching commands, while the other commands have no
 * CanExecute and are always enabled.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Account
{
    public class VmMyAccount : VmStgBase
    {
        private readonly SettingsService _settings;
        private readonly VmBalance _balance;
        /// <summary>
        /// Protected so derived view models can navigate with the same service instance.
        /// </summary>
        protected readonly NavigationService2 Nav;

        private RelayCommand _contactInfoCommand;
        private RelayCommand _pendingTicketsCommand;
        private RelayCommand _acctHistoryCommand;
        private RelayCommand _changePasswordCommand;

        private RelayCommand _masterWalletTransferCommand;
        private RelayCommand _depositCommand;
        private RelayCommand _withdrawalCommand;

        public VmMyAccount()
        {
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _balance = SimpleIoc.Default.GetInstance<VmBalance>();
            Nav = SimpleIoc.Default.GetInstance<NavigationService2>();

            // Both flags need KYC verification and a configuration switch that defaults to false,
            // so a missing key hides the feature. They are read only here, so later changes to
            // either input do not reach this instance.
            IsMasterWalletTransferVisible = _balance.IsKycVerified
                && _settings.ConfigStore.GetValue("MobileService.App.EnableMasterWalletTransfer", defaultValue: false);

            IsCashierVisible = _balance.IsKycVerified
                && _settings.ConfigStore.GetValue("MobileService.App.EnableCashier", defaultValue: false);
        }

        public VmBalance Balance
        {
            // Resolved from the container on each read rather than returned from the _balance
            // field.
            get { return SimpleIoc.Default.GetInstance<VmBalance>(); }
        }

        public bool IsKycVerified
        {
            get { return _balance.IsKycVerified; }
        }

        public bool IsMasterWalletTransferVisible { get; }

        public bool IsCashierVisible { get; }

        public RelayCommand MenuCommand
        {
            // Forwards VmMain's command, so this page triggers the same menu action as VmMain.
            get { return SimpleIoc.Default.GetInstance<VmMain>().MenuCommand; }
        }

        public RelayCommand ContactInfoCommand
        {
            get
            {
                return _contactInfoCommand
                    ?? (_contactInfoCommand = new RelayCommand(
                    ContactInfoCommandExecute));
            }
        }

        private void ContactInfoCommandExecute()
        {
            Nav.NavigateContactInfo();
        }

        public RelayCommand PendingTicketsCommand
        {
            get
            {
                return _pendingTicketsCommand
                    ?? (_pendingTicketsCommand = new RelayCommand(
                    PendingTicketsCommandExecute));
            }
        }

        private void PendingTicketsCommandExecute()
        {
            // Resolves NavigationService2 from the container at call time rather than using Nav.
            SimpleIoc.Default.GetInstance<NavigationService2>().NavigatePendingTickets();
        }

        public RelayCommand AcctHistoryCommand
        {
            get
            {
                return _acctHistoryCommand
                    ?? (_acctHistoryCommand = new RelayCommand(
                    AcctHistoryCommandExecute));
            }
        }

        private void AcctHistoryCommandExecute()
        {
            SimpleIoc.Default.GetInstance<NavigationService2>().NavigateAcctHistorySummary();
        }

        public RelayCommand ChangePasswordCommand
        {
            get
            {
                return _changePasswordCommand
                    ?? (_changePasswordCommand = new RelayCommand(
                    ChangePasswordCommandExecute));
            }
        }

        /// <summary>
        /// Busy is held while the navigation task runs and released in finally even if navigation
        /// throws. This command has no CanExecute, so busy state does not disable it.
        /// </summary>
        private async void ChangePasswordCommandExecute()
        {
            AddBusy("Navigating");
            try
            {
                await Nav.NavigateChangePwd();
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        public RelayCommand MasterWalletTransferCommand
        {
            get
            {
                return _masterWalletTransferCommand
                    ?? (_masterWalletTransferCommand = new RelayCommand(
                    MasterWalletTransferCommandExecute,
                    MasterWalletTransferCommandCanExecute));
            }
        }

        private bool MasterWalletTransferCommandCanExecute()
        {
            // Returns the flag computed in the constructor. It never changes for this instance, so
            // CanExecuteChanged is never raised.
            return IsMasterWalletTransferVisible;
        }

        private async void MasterWalletTransferCommandExecute()
        {
            await Nav.NavigateMasterWalletTransfer();
        }

        public RelayCommand DepositCommand
        {
            get
            {
                return _depositCommand
                    ?? (_depositCommand = new RelayCommand(
                    DepositCommandExecute,
                    DepositCommandCanExecute));
            }
        }

        /// <summary>
        /// Deposit and withdrawal share IsCashierVisible, so they are enabled or disabled together.
        /// </summary>
        private bool DepositCommandCanExecute()
        {
            return IsCashierVisible;
        }

        private async void DepositCommandExecute()
        {
            await Nav.NavigateDepositMenu();
        }

        public RelayCommand WithdrawalCommand
        {
            get
            {
                return _withdrawalCommand
                    ?? (_withdrawalCommand = new RelayCommand(
                    WithdrawalCommandExecute,
                    WithdrawalCommandCanExecute));
            }
        }

        private bool WithdrawalCommandCanExecute()
        {
            return IsCashierVisible;
        }

        private async void WithdrawalCommandExecute()
        {
            await Nav.NavigateWithdrawalMenu();
        }
    }
}
