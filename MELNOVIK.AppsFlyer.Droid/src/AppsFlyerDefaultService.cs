/*
 * Base AppsFlyer event tracker. Each public method builds a string-keyed parameter map, sets the
 * AppsFlyer customer user id to the configured prefix plus a player id, and logs a named event
 * against the current activity's base context. LoggedIn stores the account number, player id and
 * exchange rate that BetSold and the deposit events read. Calling those events before login
 * therefore sends an empty customer user id. Subclasses override single events to rename keys or
 * suppress them.
 */
using Com.Appsflyer;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;
using Plugin.CurrentActivity;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MELNOVIK.AppsFlyer
{
    public class AppsFlyerDefaultService : IEventTrackerService
    {
        protected string _acctNum;
        protected SettingsService _settings;
        protected string _playerid;
        /// <summary>
        /// Divisor for BetSold revenue. It starts at 1, so revenue equals the risk amount until
        /// LoggedIn replaces it.
        /// </summary>
        protected decimal _acctCurrencyExchangeRate = decimal.One;
        /// <summary>
        /// Stays empty until LoggedIn or Registered reads the prefix from configuration.
        /// </summary>
        protected string _customeridVal = string.Empty;

        public AppsFlyerDefaultService()
        {
            // Resolved from the MvvmLight container at construction, so SettingsService must be
            // registered before any tracker is created.
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();
        }

        #region public methods

        public virtual void AppLaunched()
        {
        }

        public virtual void BetSold(decimal riskAmount)
        {
            // Event key must <= 40 characters long!
            var values = new Dictionary<string, Java.Lang.Object> {
                { "accountnumber", _acctNum },
                {  "af_revenue", (riskAmount / _acctCurrencyExchangeRate).ToString(CultureInfo.InvariantCulture) },
                { "af_customer_user_id", _customeridVal + _playerid }
            };
            AppsFlyerLib.Instance.SetCustomerUserId(_customeridVal + _playerid);
            AppsFlyerLib.Instance.LogEvent(CrossCurrentActivity.Current.Activity.BaseContext, "af_successful_bet", values);
        }

        public virtual void Deposited(string acctNum, decimal amount, string paymentmethod)
        {
            // Event key must <= 40 characters long!
            var values = new Dictionary<string, Java.Lang.Object> {
                { "username", acctNum },
                { "loginTime", DateTime.Now.ToString() },
                { "deposit amount", amount.ToString() },
                { "af_customer_user_id", _customeridVal + _playerid },
                { "paymentmethod", paymentmethod }
            };
            AppsFlyerLib.Instance.SetCustomerUserId(_customeridVal + _playerid);
            AppsFlyerLib.Instance.LogEvent(CrossCurrentActivity.Current.Activity.BaseContext, "af_all_deposits", values);
        }

        public virtual void FirstDeposit(string acctNum, decimal amount, string paymentmethod)
        {
            // Event key must <= 40 characters long!
            var values = new Dictionary<string, Java.Lang.Object> {
                { "username", acctNum },
                { "loginTime", DateTime.Now.ToString() },
                { "deposit amount", amount.ToString() },
                { "af_customer_user_id", _customeridVal + _playerid },
                { "paymentmethod", paymentmethod }
            };
            AppsFlyerLib.Instance.SetCustomerUserId(_customeridVal + _playerid);
            AppsFlyerLib.Instance.LogEvent(CrossCurrentActivity.Current.Activity.BaseContext, "first_time_deposit", values);
        }

        public virtual void KYCSucces(string acctNum = null, string playerId = null)
        {
        }

        public virtual void LoggedIn(string acctNum, decimal acctCurrencyExchangeRate, string playerid)
        {
            var circaprefix = _settings.ConfigStore.GetValue("MobileService.App.AppsflyerCustomerIdVal", "st_");
            _customeridVal = string.IsNullOrEmpty(circaprefix) ? "st_" : circaprefix;
            // Checked after the prefix is updated but before anything is logged or stored. A zero
            // rate therefore leaves the previous account state in place, and BetSold never divides
            // by zero.
            if (acctCurrencyExchangeRate == 0)
            {
                throw new ArgumentException("Parameter acctCurrencyExchangeRate cannot be zero.");
            }

            // Event key must <= 40 characters long!
            var values = new Dictionary<string, Java.Lang.Object> {
                { "username", acctNum },
                { "loginTime", DateTime.Now.ToString() },
                { "af_customer_user_id", _customeridVal + playerid }
            };
            AppsFlyerLib.Instance.SetCustomerUserId(_customeridVal + playerid);
            AppsFlyerLib.Instance.LogEvent(CrossCurrentActivity.Current.Activity.BaseContext, "af_login", values);
            // Stored only after the login event is logged. Later events read these fields instead
            // of taking them as arguments.
            _acctNum = acctNum;
            _playerid = playerid;
            _acctCurrencyExchangeRate = acctCurrencyExchangeRate;
        }

        public virtual void Registered(string acctNum, string playerid)
        {
            var circaprefix = _settings.ConfigStore.GetValue("MobileService.App.AppsflyerCustomerIdVal", "st_");
            _customeridVal = string.IsNullOrEmpty(circaprefix) ? "st_" : circaprefix;

            // Event key must <= 40 characters long!
            var values = new Dictionary<string, Java.Lang.Object> {
                { "RegistrationId", acctNum },
                { "af_customer_user_id", _customeridVal + playerid }
            };
            // Uses the playerid argument directly and stores neither it nor acctNum, so later
            // events still depend on LoggedIn.
            AppsFlyerLib.Instance.SetCustomerUserId(_customeridVal + playerid);
            AppsFlyerLib.Instance.LogEvent(CrossCurrentActivity.Current.Activity.BaseContext, "af_complete_registration", values);
        }

        #endregion
    }
}
