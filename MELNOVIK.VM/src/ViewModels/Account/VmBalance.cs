/*
 * Tracks the logged-in player's account number, balances and KYC status for binding, and keeps
 * them current through a balance-refresh service and app messages. Login stores the returned
 * balance and account number and starts refreshing every five minutes; logout stops refreshing and
 * clears everything. Suspend stops the refresh service, and resume without idle timeout fetches at
 * once, then restarts the five-minute refresh. A non-null AcctNum acts as the logged-in flag and
 * is re-checked after each await, so replies arriving after logout are discarded. Every balance
 * change goes through SetBalance.
 */
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Account;
using MELNOVIK.Platform;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using System;

namespace MELNOVIK.ViewModels.Account
{
    public class VmBalance : VmStgBase
    {
        private const string Tag = nameof(VmBalance);

        private readonly VmNotification _notify;
        private readonly BalanceRefreshService _balanceRefreshService;
        private readonly ILogger _logger;
        private readonly IApiServiceFactory _svcFactory;

        private GetBalanceResp _balanceResp;
        private string _acctNum;
        private bool _isKycVerified;

        public VmBalance()
        {
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _balanceRefreshService = SimpleIoc.Default.GetInstance<BalanceRefreshService>();
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();

            _balanceRefreshService.RefreshNeeded += BalanceRefreshService_RefreshNeeded;

            Services.Messaging.Subscribe<GetBalanceResp>(this, MessageType.BalanceUpdated, OnBalanceUpdated);
            Services.Messaging.Subscribe<LoginResp>(this, MessageType.LoggedIn, OnLoggedIn);
            Services.Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
            Services.Messaging.Subscribe(this, MessageType.AppSuspended, OnAppSuspended);
            Services.Messaging.Subscribe(this, MessageType.AppResumedWithoutIdleTimeout, OnAppResumedWithoutIdleTimeout);
        }

        public string AcctNum
        {
            get { return _acctNum; }
            private set
            {
                if (_acctNum != value)
                {
                    _acctNum = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// True if the player is logged in and whose KYC status is Verified.
        /// </summary>
        public bool IsKycVerified
        {
            get { return _isKycVerified; }
            private set
            {
                if (_isKycVerified == value)
                    return;
                _isKycVerified = value;
                RaisePropertyChanged();
            }
        }

        public decimal? Balance => _balanceResp?.Balance;
        public decimal? WithdrawableBalance => _balanceResp?.WithdrawableBalance;
        public decimal? MasterWalletBalance => _balanceResp?.MasterWalletBalance;

        /// <summary>
        /// A null master-wallet amount counts as zero. For example, withdrawable 50 with no master
        /// wallet gives 50; with no response at all the result is null.
        /// </summary>
        public decimal? TotalBalance => _balanceResp != null ? _balanceResp.WithdrawableBalance + _balanceResp.MasterWalletBalance.GetValueOrDefault() : (decimal?)null;
        public decimal? SportsPending => _balanceResp?.SportsPending;
        public decimal? RacePending => _balanceResp?.RacePending;
        public decimal? InProgPending => _balanceResp?.InProgPending;
        /// <summary>
        /// Unlike TotalBalance, none of the three pending amounts is defaulted to zero before
        /// adding.
        /// </summary>
        public decimal? TotalPending => _balanceResp != null ? _balanceResp.SportsPending + _balanceResp.RacePending + _balanceResp.InProgPending : (decimal?)null;

        private void OnAppSuspended(object obj)
        {
            _logger.Debug(Tag, $"{nameof(OnAppSuspended)}");

            // A logged-out instance has no refresh running, so only a logged-in one stops it.
            if (AcctNum != null)
            {
                _balanceRefreshService.Stop();
            }
        }

        private void OnAppResumedWithoutIdleTimeout(object obj)
        {
            _logger.Debug(Tag, $"{nameof(OnAppResumedWithoutIdleTimeout)}");

            if (AcctNum != null)
            {
                PostResumeRefresh();
            }
        }

        private void SetBalance(GetBalanceResp balanceResp)
        {
            _balanceResp = balanceResp;
            // A null property name tells bindings that every property changed, which covers all
            // the balance getters derived from _balanceResp.
            RaisePropertyChanged(null);

            if (_balanceResp == null)
            {
                IsKycVerified = false;
            }
            else
            {
                // A null response, as at logout, always leaves IsKycVerified false.
                IsKycVerified = _balanceResp.KycStatus == KycStatus.Verified;
            }

            // The refresh service is notified after every update, whether from a poll, a login, a
            // logout or a BalanceUpdated message.
            _balanceRefreshService.RefreshPerformed();
        }

        /// <summary>
        /// Called by the refresh service on its schedule. Being async void, it must catch its own
        /// exceptions, and the outer try reports them only after the inner finally has cleared the
        /// busy marker.
        /// </summary>
        private async void BalanceRefreshService_RefreshNeeded(object sender, EventArgs args)
        {
            _logger.Debug(Tag, $"{nameof(BalanceRefreshService_RefreshNeeded)}");

            if (AcctNum == null)
            {
                _logger.Debug(Tag, $"Not performing refresh because {nameof(AcctNum)} is null.");
                return;
            }

            try
            {
                AddBusy("Refreshing balance");
                try
                {
                    var svc = _svcFactory.CreateMobilePlayerService();
                    var resp = await svc.GetBalance();

                    // Logout can happen during the await; in that case the stale balance is
                    // dropped so it does not overwrite the cleared state.
                    if (AcctNum == null)
                    {
                        _logger.Debug(Tag, $"Discarding GetBalance response because {nameof(AcctNum)} was nulled while we were waiting for the response.");
                        return;
                    }

                    SetBalance(resp);
                }
                finally
                {
                    RemoveBusy("Refreshing balance");
                }
            }
            catch (Exception x)
            {
                await _notify.HandleException(x);
            }
        }

        /// <summary>
        /// Checks the session after a resume. A successful GetBalance sends PostResumeSessionValid
        /// before the balance is stored.
        /// </summary>
        private async void PostResumeRefresh()
        {
            _logger.Debug(Tag, $"{nameof(PostResumeRefresh)}");

            if (AcctNum == null)
            {
                _logger.Debug(Tag, $"Not performing refresh because {nameof(AcctNum)} is null.");
                return;
            }

            AddBusy("Refreshing balance");
            try
            {
                var svc = _svcFactory.CreateMobilePlayerService();
                var resp = await svc.GetBalance();

                if (AcctNum == null)
                {
                    _logger.Debug(Tag, $"Discarding GetBalance response because {nameof(AcctNum)} was nulled while we were waiting for the response.");
                    return;
                }

                _logger.Debug(Tag, $"Post-resume refresh succeeded. Session is still logged in.");
                Services.Messaging.Send(this, MessageType.PostResumeSessionValid);

                SetBalance(resp);
            }
            catch (OperationCanceledException)
            {
                _logger.Warn(Tag, $"Post-resume refresh was canceled.");
            }
            catch (Exception x)
            {
                _logger.Debug(Tag, $"Post-resume refresh failed.");
                _logger.Error(Tag, x);
                await _notify.HandleException(x);
            }
            finally
            {
                RemoveBusy("Refreshing balance");

                // Periodic refresh restarts after success or failure, but only if still logged in,
                // because OnAppSuspended stopped it.
                if (AcctNum != null)
                {
                    _balanceRefreshService.Start(TimeSpan.FromMinutes(5));
                }
            }
        }

        private void OnLoggedIn(object sender, LoginResp args)
        {
            // The login reply carries the initial balance, so no separate fetch is needed before
            // refreshing starts.
            SetBalance(args.Balance);
            AcctNum = args.Player.AcctNum;

            _balanceRefreshService.Start(TimeSpan.FromMinutes(5));
        }

        private void OnLoggedOut(object sender)
        {
            // Refresh is stopped before the state is cleared, and SetBalance(null) then notifies
            // bindings that all balance values are gone.
            _balanceRefreshService.Stop();

            AcctNum = null;
            IsKycVerified = false;
            SetBalance(null);
        }

        private void OnBalanceUpdated(object sender, GetBalanceResp args)
        {
            SetBalance(args);
        }
    }
}
