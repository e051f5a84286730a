/*
 * Loads a weekly account-history summary from the mobile player service and publishes it in
 * Summaries for the view. RefreshCommand runs the load, drops trailing all-zero weeks and moves
 * each week's start to local time. OpenHistoryCommand passes a chosen week to the navigation
 * service, and MenuCommand shows the main menu. All three commands depend on the inherited busy
 * state, and OnIsBusyChanged re-queries their enabled state whenever that state changes.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.AppServices;
using MELNOVIK.Extensions;
using MELNOVIK.Model.Account;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Account;
using MELNOVIK.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELNOVIK.ViewModels.Account
{
    public class VmAcctHistorySummary : VmStgBase
    {
        private readonly SettingsService _settings;
        private readonly NavigationService2 _nav;
        private readonly IApiServiceFactory _svcFactory;
        private readonly VmNotification _notify;
        private readonly VmMain _main;

        public VmAcctHistorySummary()
        {
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            Summaries = new SmartCollection<AcctHistSummaryItem>();
        }

        public SmartCollection<AcctHistSummaryItem> Summaries { get; }

        private RelayCommand _menuCommand;
        public RelayCommand MenuCommand => _menuCommand ?? (_menuCommand = new RelayCommand(MenuCommandExecute, MenuCommandCanExecute));
        private bool MenuCommandCanExecute() => !IsBusy;
        private void MenuCommandExecute()
        {
            _main.IsMenuVisible = true;
        }

        private RelayCommand _refreshCommand;
        public RelayCommand RefreshCommand => _refreshCommand ?? (_refreshCommand = new RelayCommand(RefreshCommandExecute));

        private bool RefreshCommandCanExecute()
        {
            return !IsBusy;
        }

        private async void RefreshCommandExecute()
        {
            AddBusy("Loading history...");
            try
            {
                var firstDow = _settings.HistoryFirstDow;

                // A week boundary is computed from a date seven days ahead, converted to UTC, then
                // moved back 7 × HistoryNumWeeks days. For example, with HistoryNumWeeks of 4, the
                // Start sent is 28 days before that boundary.
                var start = DateTime.Now.AddDays(7.0).StartOfWeek(firstDow);
                var startUtc = start.ToUniversalTime();
                startUtc = startUtc.AddDays(-(7 * _settings.HistoryNumWeeks));

                var req = new GetAcctHistWeeklySummaryArgs
                {
                    NumWeeks = _settings.HistoryNumWeeks,
                    Start = startUtc
                };

                var svc = _svcFactory.CreateMobilePlayerService();
                var resp = await svc.GetAcctHistWeeklySummary(req);
                // The response order is reversed here, so the trimming loop below removes entries
                // from the end of this list, which were the first entries of the response.
                var resps = new List<AcctHistSummaryItem>(resp.Summary.Reverse());
                // Drops all-zero weeks from the end until a week with any non-zero amount is
                // found. At least one entry is kept even if every week is zero, and an empty
                // response skips the loop.
                while (resps.Count > 1)
                {
                    var s = resps[resps.Count - 1];
                    if (s.TicketsSold == decimal.Zero && s.TicketsPaid == decimal.Zero
                        && s.Casino == decimal.Zero
                        && s.DepWD == decimal.Zero && s.Tax == decimal.Zero
                        && s.Adjustments == decimal.Zero)
                    {
                        resps.RemoveAt(resps.Count - 1);
                        continue;
                    }
                    break;
                }

                foreach (var s in resps)
                {
                    // Start values are rewritten in place on the response items, so the collection
                    // receives local times.
                    s.Start = s.Start.ToLocalTime();
                }

                // Summaries is only replaced when the call succeeds; after an exception it keeps
                // whatever it held before.
                Summaries.Reset(resps);
            }
            catch (Exception x)
            {
                await _notify.HandleException(x);
            }
            finally
            {
                // The finally block removes the same message text that AddBusy added, on success
                // and on failure.
                RemoveBusy("Loading history...");
            }
        }

        private RelayCommand<AcctHistSummaryItem> _openHistoryCommand;
        public RelayCommand<AcctHistSummaryItem> OpenHistoryCommand => _openHistoryCommand ?? (_openHistoryCommand = new RelayCommand<AcctHistSummaryItem>(OpenHistoryCommandExecute, OpenHistoryCommandCanExecute));

        private bool OpenHistoryCommandCanExecute(AcctHistSummaryItem summary)
        {
            return !IsBusy && summary != null;
        }

        private async void OpenHistoryCommandExecute(AcctHistSummaryItem summary)
        {
            // The same checks as the can-execute delegate are repeated, so a direct Execute call
            // cannot start a second navigation or pass a null week.
            if (IsBusy)
                return;
            if (summary == null)
                return;

            // There is no catch here; the finally block clears the busy marker however navigation
            // ends.
            AddBusy("Navigating");
            try
            {
                await _nav.NavigateAcctHistory(summary);
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        /// <summary>
        /// Raising CanExecuteChanged makes bound controls re-read each command's enabled state
        /// after a busy change.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            MenuCommand.RaiseCanExecuteChanged();
            RefreshCommand.RaiseCanExecuteChanged();
            OpenHistoryCommand.RaiseCanExecuteChanged();
        }
    }
}
