/*
 * Shows the result of a submitted sports pick. The constructor copies the sale time in local time,
 * the contest and leg labels and the wager details from the response. It may also start a
 * rate-the-app check that sends OpenRateMyApp when the analytics service allows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using PELNEREN.MVVM;
using MELNOVIK.AppServices;
using MELNOVIK.Model.Contests;
using MELNOVIK.ServiceModel.Contests;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Contests
{
    public class VmSubmitSportsPicksResult : VmStgBase
    {
        private readonly NavigationService2 _nav;
        private readonly IApiServiceFactory SvcFactory;
        private readonly VmMain _main;

        public VmSubmitSportsPicksResult(SubmitSportsBetResp resp, string contestName, string legDesc, byte entrySeq)
        {
            SvcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _main = SimpleIoc.Default.GetInstance<VmMain>();

            // ConvertTime shifts SoldDt into the device's local time zone.
            SoldDt = TimeZoneInfo.ConvertTime(resp.SoldDt, TimeZoneInfo.Local);
            Etsn = resp.ETSN;
            ContestName = contestName;
            LegDesc = legDesc;
            EntrySeq = entrySeq;
            // Each detail is cast to ContestWagerDetailSports, so a detail of another type throws
            // InvalidCastException in the constructor.
            Details = new List<ContestWagerDetailSports>(resp.Wager.Details.Select(d => (ContestWagerDetailSports)d));

            if (_main.EnableRateMyApp)
            {
                OnDisplayRateMyApp();
            }
        }

        /// <summary>
        /// Started without awaiting; any failure of the check is caught and dropped, so no prompt
        /// is sent and the page is unaffected.
        /// </summary>
        protected async void OnDisplayRateMyApp()
        {
            try
            {
                var result = await SvcFactory.CreateAnalyticsService().CanPlayerRateApp();

                if (result)
                {
                    Messaging.Send(this, MessageType.OpenRateMyApp);
                }
            }
            catch (Exception)
            { }
        }

        public DateTime SoldDt { get; }
        public string Etsn { get; }
        public string ContestName { get; }
        public string LegDesc { get; }
        public byte EntrySeq { get; }
        public IList<ContestWagerDetailSports> Details { get; }

        private RelayCommand _backCommand;
        /// <summary>
        /// Created on first access; pops back from the result page.
        /// </summary>
        public RelayCommand BackCommand => _backCommand ?? (_backCommand =
           new RelayCommand(
               async () =>
               {
                   await _nav.Pop();
               }));
    }
}
