using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.ServiceModel.Live;
using MELNOVIK.Services;
using EVROLIN.Model;


namespace MELNOVIK.ViewModels.Live
{
    /// <summary>
    /// Confirmation screen for a sold bet: shows amounts, sold time and a single outcome line built
    /// once from the response.
    /// </summary>
    public class VmLiveSellResults : VmStgBase
    {
        readonly SellBetResp _sellBetResp;
        readonly NavigationService2 _nav;
        protected readonly AppServices.IApiServiceFactory SvcFactory;   // this is a singleton
        readonly VmMain _main;

        RelayCommand _okCommand;


        public VmLiveSellResults(SellBetResp sellBetResp)
        {
            // VmMain is resolved before anything else because its EnableRateMyApp flag is read
            // further down in this constructor.
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            SvcFactory = SimpleIoc.Default.GetInstance<AppServices.IApiServiceFactory>();

            _sellBetResp = sellBetResp ?? throw new ArgumentNullException(nameof(sellBetResp));
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();

            if (_main.EnableRateMyApp)
            {
                // Fire-and-forget: the constructor does not wait for the eligibility check, so the
                // rate prompt may appear after the screen is shown.
                OnDisplayRateMyApp();
            }

            // Format the 'Outcome' field to display the long-name, points (if any) and bet odds.
            var outcome = _sellBetResp.OutcomeName;
            if (_sellBetResp.PropType == PropType.Total)
            {
                // Add oue and/over to the total points: ex "Total Game pts OVER 29":
                if (_sellBetResp.Points.HasValue)
                {
                    outcome = $"{outcome} {_sellBetResp.Points.Value}";
                }
            }
            else if (_sellBetResp.PropType == PropType.Spread)
            {
                // Add spread and points; ex: "San Diego +7":
                // Note that this works because we already defined the displayed outcome as the team's long-name.
                // This approach is used for all of the auto-generated prop-sets.
                if (_sellBetResp.Points.HasValue)
                {
                    // Position 1 shows the points as given and the other side shows them negated;
                    // the zero section of the format prints "PK", so 7 gives "+7.0", -3.5 gives
                    // "−3.5" and 0 gives "PK".
                    if (_sellBetResp.Position == 1)
                    {
                        outcome = $"{outcome} {_sellBetResp.Points.Value.ToString("+0.0#;−0.0#;PK")}";
                    }
                    else
                    {
                        outcome = $"{outcome} {(_sellBetResp.Points.Value * -1).ToString("+0.0#;−0.0#;PK")}";
                    }
                }
            }
            // Always add the risked odds:
            outcome = $"{outcome} {_sellBetResp.Odds.ToString(OddsFormat.American)}";

            // Outcome is set only here, so later changes to the response never reach the view.
            Outcome = outcome;
        }

        /// <summary>
        /// Any failure of the eligibility call is swallowed; the only effect is that no rate prompt
        /// is sent.
        /// </summary>
        protected async void OnDisplayRateMyApp()
        {
            try
            {
                var isPlayerEligible = await SvcFactory.CreateAnalyticsService().CanPlayerRateApp();
                if (isPlayerEligible)
                {
                    Services.Messaging.Send(this, MessageType.OpenRateMyApp);
                }
            }
            catch (Exception)
            {
            }
        }

        public decimal RiskAmount => _sellBetResp.RiskAmount;

        public decimal ToWinAmount => _sellBetResp.ToWinAmount;

        /// <summary>
        /// Converts the sold time to the device's local time zone for display.
        /// </summary>
        public DateTime SoldDt => TimeZoneInfo.ConvertTime(_sellBetResp.SoldDt, TimeZoneInfo.Local);

        public string Etsn => _sellBetResp.ETSN;

        public string GameTitle => _sellBetResp.GameTitle;

        public string PropTitle => _sellBetResp.PropTitle;

        public string Outcome { get; }

        /// <summary>
        /// The command is created on first access and then reused.
        /// </summary>
        public RelayCommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand(OkCommandExecute));
        void OkCommandExecute()
        {
            _nav.Pop();
        }
    }
}
