using System.Collections.Generic;
using System.Globalization;
using Com.Appsflyer;
using Plugin.CurrentActivity;

namespace MELNOVIK.AppsFlyer
{
    /// <summary>
    /// Differs from the default service only in how a sold bet is reported.
    /// </summary>
    public class AppsFlyerValralinService : AppsFlyerDefaultService, IEventTrackerService
    {
        public AppsFlyerValralinService() : base()
        {

        }
        #region protected/override methods
        /// <summary>
        /// Sends the account number under "JalteriaId" instead of "accountnumber"; revenue is
        /// converted the same way as in the default service.
        /// </summary>
        public override void BetSold(decimal riskAmount)
        {
            // Event key must <= 40 characters long!
            var values = new Dictionary<string, Java.Lang.Object> {
                { "JalteriaId", _acctNum },
                { "af_revenue", (riskAmount / _acctCurrencyExchangeRate).ToString(CultureInfo.InvariantCulture) },
                { "af_customer_user_id", _customeridVal + _playerid }
            };
            AppsFlyerLib.Instance.SetCustomerUserId(_customeridVal + _playerid);
            AppsFlyerLib.Instance.LogEvent(CrossCurrentActivity.Current.Activity.BaseContext, "af_successful_bet", values);
        }
        #endregion
    }
}
