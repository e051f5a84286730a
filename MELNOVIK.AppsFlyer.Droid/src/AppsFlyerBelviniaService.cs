/*
 * Overrides the default AppsFlyer tracker for this variant. Launches are logged as an event. Login
 * only records the account and player for later events and sends nothing. KYC success sets the
 * customer user id and logs it. First deposits send no event.
 */
using System.Collections.Generic;
using Com.Appsflyer;
using Plugin.CurrentActivity;

namespace MELNOVIK.AppsFlyer
{
    public class AppsFlyerBelviniaService : AppsFlyerDefaultService, IEventTrackerService
    {
        public override void AppLaunched()
        {
            AppsFlyerLib.Instance.LogEvent(CrossCurrentActivity.Current.Activity.BaseContext, "af_applaunched", null);
        }
     
        public override void LoggedIn(string acctNum,decimal acctCurrencyExchangeRate, string playerid)
        {
           // A missing or empty config value falls back to "st_". The exchange rate argument is
           // not stored, so BetSold divides by the initial rate of 1.
           var circaprefix = _settings.ConfigStore.GetValue("MobileService.App.AppsflyerCustomerIdVal", "st_");
            _customeridVal = string.IsNullOrEmpty(circaprefix) ? "st_" : circaprefix;
            _acctNum = acctNum;
            _playerid = playerid;
        }
        public override void KYCSucces(string acctNum = null, string playerId = null)
        {
            var circaprefix = _settings.ConfigStore.GetValue("MobileService.App.AppsflyerCustomerIdVal", "st_");
            var prefix = string.IsNullOrEmpty(circaprefix) ? "st_" : circaprefix;
            // Null arguments fall back to the values stored by LoggedIn. For example, prefix
            // "st_", a null playerId and a stored player "42" give "st_42".
            var values = new Dictionary<string, Java.Lang.Object> {
                { "accountnumber", acctNum == null ? _acctNum : acctNum},
                { "af_customer_user_id", playerId == null ? prefix + _playerid : prefix + playerId }
            };
            AppsFlyerLib.Instance.SetCustomerUserId(playerId == null ? prefix + _playerid : prefix + playerId);
            AppsFlyerLib.Instance.LogEvent(CrossCurrentActivity.Current.Activity.BaseContext, "af_kyc_success", values);
        }
        /// <summary>
        /// Left empty, so this variant logs no first-deposit event.
        /// </summary>
        public override void FirstDeposit(string acctNum, decimal amount, string paymentmethod)
        {
           
        }
    }
}
