/*
 * Shows the outcome of a sell attempt. Sold responses are wrapped in BetSoldModel and unsold
 * wagers are kept as passed in. Either collection is null when empty, and the total counts both.
 * When the rate-my-app flag is on and nothing failed, the constructor starts an analytics check
 * that may send an OpenRateMyApp message. OkCommand pops the navigation stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Models;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel.Sports;


namespace MELNOVIK.ViewModels.Sports
{
    public class VmSellBetsResults
        : VmStgBase
    {
        private readonly NavigationService2 _nav;
        private readonly IApiServiceFactory SvcFactory;
        private readonly VmMain _main;

        private RelayCommand _okCommand;


        public VmSellBetsResults(
            IReadOnlyCollection<SellBetResp> sold,
            IReadOnlyCollection<VmUnsoldWager> failed)
        {
            this._nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            this._main = SimpleIoc.Default.GetInstance<VmMain>();
            this.SvcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();

            // Null rather than an empty list when nothing sold; FailedBets follows the same rule.
            this.SoldBets = sold.Count > 0
                ? new List<BetSoldModel>(sold.Select(x => new BetSoldModel(x)))
                : null;
            this.FailedBets = failed.Count > 0
                ? failed
                : null;
            this.TotalBetsAttempted = sold.Count + failed.Count;

            // The prompt is offered only when every attempted bet sold.
            if (_main.EnableRateMyApp && failed.Count == 0)
            {
                // Not awaited, so the constructor returns before the analytics check completes.
                this.OnDisplayRateMyApp();
            }
        }


        protected async void OnDisplayRateMyApp()
        {
            // The empty catch keeps a failed check from escaping an async void method; the prompt
            // is then simply not shown.
            try
            {
                var result = await SvcFactory.CreateAnalyticsService().CanPlayerRateApp();
                if (result)
                {
                    Services.Messaging.Send(this, MessageType.OpenRateMyApp);
                }
            }
            catch (Exception)
            {
            }
        }


        public IReadOnlyCollection<BetSoldModel> SoldBets { get; }
        public IReadOnlyCollection<VmUnsoldWager> FailedBets { get; }
        public int TotalBetsAttempted { get; }


        public RelayCommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new RelayCommand(OkCommandExecute)); }
        }
        private void OkCommandExecute()
        {
            _nav.Pop();
        }
    }
}
