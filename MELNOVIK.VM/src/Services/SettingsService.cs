/*
 * Keeps app-wide and per-user preferences in memory and mirrors every change into the
 * Xamarin.Forms Application.Current.Properties dictionary, which reaches storage only when Persist
 * runs. The constructor loads the global values first, then the per-user values keyed by the last
 * used user name it just read. Login and logout messages reload the per-user set for the new user
 * or reset it. Each setter writes only when the value changes, stores it under its key and marks
 * the settings dirty. A separate ConfigStore, refilled by SetConfigStoreValues, backs the
 * read-only server-driven options, and each of those falls back to a default.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MELNOVIK.Configuration;
using MELNOVIK.Extensions;
using MELNOVIK.Geolocation;
using MELNOVIK.Model;
using MELNOVIK.Model.Account;
using MELNOVIK.ServiceModel.Account;
using Xamarin.Forms;

namespace MELNOVIK.Services
{
   public class SettingsService
   {
      // Global (application-level) app/user settings
      private string _lastUsedUserName;
      /// <summary>
      /// Also forms the key prefix for UserDefaultBets, so it must be loaded before that value.
      /// </summary>
      private string _lastUsedAccountNumber;
      private string _resetPinSuccess;
      private string _suggestionWindowSuccess;
      private string _userDefaultBets;
      private bool _isCheckEnable;

      // Local (customer-level) user settings
      private bool _allowDefaultBetAmount;

      /// <summary>
      /// These amounts are nullable so that a missing or unreadable stored amount becomes null
      /// rather than zero.
      /// </summary>
      private decimal? _defaultBetAmountSports;
      private decimal? _defaultBetAmountCards;
      private decimal? _defaultBetAmountLive;
      private decimal? _defaultBetAmountLive2;
      private decimal? _defaultBetAmountLive3;
      private decimal? _defaultBetAmountLive4;
      private decimal? _lastBetAmountLive;

      // Location Preferences
      private LocationPrefOption _locPrefOutside;
      /// <summary>
      /// Location preferences are stored as enum names and parsed back at startup; if that fails,
      /// Outside and Near fall back to Unavailable, InsideNear to Ask and Inside to Always.
      /// </summary>
      private LocationPrefOption _locPrefNear;
      private LocationPrefOption _locPrefInsideNear;
      private LocationPrefOption _locPrefInside;

      // Save Environment Details
      private string _saveEnvrDetails;

      /// <summary>
      /// Set by every setter that changes a value and cleared by Persist, so a save happens only
      /// when something changed since the last one.
      /// </summary>
      private bool _localIsDirty;

      /// <summary>
      /// Created once and never reassigned; SetConfigStoreValues refills it in place, so a
      /// reference obtained through the ConfigStore property stays current.
      /// </summary>
      private readonly ConfigStore _configStore = new ConfigStore();

      public SettingsService()
      {
         // Load local (persisted) settings during starup
         LoadLocalGlobalSettings();
         // Must run after LoadLocalGlobalSettings, because _lastUsedUserName is only filled in
         // there.
         LoadLocalUserSettings(_lastUsedUserName);

         // Subscribe to logged in/logged out messages
         Messaging.Subscribe<LoginResp>(this, MessageType.LoggedIn, OnLoggedIn);
         Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
      }

      public ConfigStore ConfigStore
      {
         get { return _configStore; }
      }

      public string LastUsedUserName
      {
         get { return _lastUsedUserName; }
         set
         {
            // Equal values skip both the Properties write and the dirty flag, so assigning the
            // same value again does not cause a save on the next Persist.
            if (_lastUsedUserName != value)
            {
               _lastUsedUserName = value;
               // This updates only the in-memory Properties dictionary; the value reaches storage
               // when Persist calls SavePropertiesAsync.
               Application.Current.Properties["lastUsedUserName"] = _lastUsedUserName;
               _localIsDirty = true;
            }
         }
      }

      public string LastUsedAccountNumber
      {
         get { return _lastUsedAccountNumber; }
         set
         {
            if (_lastUsedAccountNumber != value)
            {
               _lastUsedAccountNumber = value;
               Application.Current.Properties["lastUsedAccountNumber"] = _lastUsedAccountNumber;
               _localIsDirty = true;
            }
         }
      }

      public string ResetPinSuccess
      {
         get { return _resetPinSuccess; }
         set
         {
            if (_resetPinSuccess != value)
            {
               _resetPinSuccess = value;
               Application.Current.Properties["ResetPinSuccess"] = _resetPinSuccess;
               _localIsDirty = true;
            }
         }
      }

      public string SuggestionWindowSuccess
      {
         get { return _suggestionWindowSuccess; }
         set
         {
            if (_suggestionWindowSuccess != value)
            {
               _suggestionWindowSuccess = value;
               Application.Current.Properties["SuggestionWindowSuccess"] = _suggestionWindowSuccess;
               _localIsDirty = true;
            }
         }
      }

      public string UserDefaultBets
      {
         get { return _userDefaultBets; }
         set
         {
            if (_userDefaultBets != value)
            {
               _userDefaultBets = value;
               // The key is the upper-cased account number, so "ab12" stores under
               // "AB12.UserDefaultsBets"; LastUsedAccountNumber must be non-null here or ToUpper
               // throws.
               Application.Current.Properties[_lastUsedAccountNumber.ToUpper() + ".UserDefaultsBets"] = _userDefaultBets;
               _localIsDirty = true;
            }
         }
      }

      public bool IsCheckEnable
      {
         get { return _isCheckEnable; }
         set
         {
            if (_isCheckEnable != value)
            {
               _isCheckEnable = value;
               Application.Current.Properties["IsCheckEnable"] = _isCheckEnable;
               _localIsDirty = true;
            }
         }
      }

      /// <summary>
      /// Assigned from the login response in OnLoggedIn; only this class can change it.
      /// </summary>
      internal Currency Currency { get; private set; }

      internal bool AllowDefaultBetAmount
      {
         get { return _allowDefaultBetAmount; }
         set
         {
            if (_allowDefaultBetAmount != value)
            {
               _allowDefaultBetAmount = value;
               // Per-user keys are prefixed with the upper-cased LastUsedUserName, while loading
               // uses the name given to LoadLocalUserSettings, so the two must match for a value
               // to be read back. A null LastUsedUserName makes ToUpper throw.
               Application.Current.Properties[_lastUsedUserName.ToUpper() + ".AllowDefaultBetAmount"] = _allowDefaultBetAmount;
               _localIsDirty = true;
            }
         }
      }

      public decimal? DefaultBetAmountSports
      {
         get { return _defaultBetAmountSports; }
         set
         {
            if (_defaultBetAmountSports != value)
            {
               _defaultBetAmountSports = value;
               // A null amount is stored as a null entry; on reload, unboxing that null as decimal
               // throws and the catch turns it back into null.
               Application.Current.Properties[_lastUsedUserName.ToUpper() + ".DefaultBetAmountSports"] = _defaultBetAmountSports;
               _localIsDirty = true;
            }
         }
      }

      internal decimal? DefaultBetAmountCards
      {
         get { return _defaultBetAmountCards; }
         set
         {
            if (_defaultBetAmountCards != value)
            {
               _defaultBetAmountCards = value;
               Application.Current.Properties[_lastUsedUserName.ToUpper() + ".DefaultBetAmountCards"] = _defaultBetAmountCards;
               _localIsDirty = true;
            }
         }
      }

      internal decimal? DefaultBetAmountLive
      {
         get { return _defaultBetAmountLive; }
         set
         {
            if (_defaultBetAmountLive != value)
            {
               _defaultBetAmountLive = value;
               Application.Current.Properties[_lastUsedUserName.ToUpper() + ".DefaultBetAmountLive"] = _defaultBetAmountLive;
               _localIsDirty = true;
            }
         }
      }

      internal decimal? DefaultBetAmountLive2
      {
         get { return _defaultBetAmountLive2; }
         set
         {
            if (_defaultBetAmountLive2 != value)
            {
               _defaultBetAmountLive2 = value;
               Application.Current.Properties[_lastUsedUserName.ToUpper() + ".DefaultBetAmountLive2"] = _defaultBetAmountLive2;
               _localIsDirty = true;
            }
         }
      }

      internal decimal? DefaultBetAmountLive3
      {
         get { return _defaultBetAmountLive3; }
         set
         {
            if (_defaultBetAmountLive3 != value)
            {
               _defaultBetAmountLive3 = value;
               Application.Current.Properties[_lastUsedUserName.ToUpper() + ".DefaultBetAmountLive3"] = _defaultBetAmountLive3;
               _localIsDirty = true;
            }
         }
      }

      internal decimal? DefaultBetAmountLive4
      {
         get { return _defaultBetAmountLive4; }
         set
         {
            if (_defaultBetAmountLive4 != value)
            {
               _defaultBetAmountLive4 = value;
               Application.Current.Properties[_lastUsedUserName.ToUpper() + ".DefaultBetAmountLive4"] = _defaultBetAmountLive4;
               _localIsDirty = true;
            }
         }
      }

      internal decimal? LastBetAmountLive
      {
         get { return _lastBetAmountLive; }
         set
         {
            if (_lastBetAmountLive != value)
            {
               _lastBetAmountLive = value;
               Application.Current.Properties[_lastUsedUserName.ToUpper() + ".LastBetAmountLive"] = _lastBetAmountLive;
               _localIsDirty = true;
            }
         }
      }

      internal LocationPrefOption LocPrefOutside
      {
         get { return _locPrefOutside; }
         set
         {
            if (_locPrefOutside != value)
            {
               _locPrefOutside = value;
               // The enum is stored by name, so Ask is saved as "Ask", which
               // LoadLocalGlobalSettings turns back into the enum with Enum.Parse.
               Application.Current.Properties["UserLocationPrefs.Outside"] = _locPrefOutside.ToString();
               _localIsDirty = true;
            }
         }
      }

      internal LocationPrefOption LocPrefNear
      {
         get { return _locPrefNear; }
         set
         {
            if (_locPrefNear != value)
            {
               _locPrefNear = value;
               Application.Current.Properties["UserLocationPrefs.Near"] = _locPrefNear.ToString();
               _localIsDirty = true;
            }
         }
      }

      internal LocationPrefOption LocPrefInsideNear
      {
         get { return _locPrefInsideNear; }
         set
         {
            if (_locPrefInsideNear != value)
            {
               _locPrefInsideNear = value;
               Application.Current.Properties["UserLocationPrefs.InsideNear"] = _locPrefInsideNear.ToString();
               _localIsDirty = true;
            }
         }
      }

      internal LocationPrefOption LocPrefInside
      {
         get { return _locPrefInside; }
         set
         {
            if (_locPrefInside != value)
            {
               _locPrefInside = value;
               Application.Current.Properties["UserLocationPrefs.Inside"] = _locPrefInside.ToString();
               _localIsDirty = true;
            }
         }
      }

      public string SaveEnvrDetails
      {
         get { return _saveEnvrDetails; }
         set
         {
            if (_saveEnvrDetails != value)
            {
               _saveEnvrDetails = value;
               // The storage key, EnvironmentDetailStorage, differs from the property name;
               // LoadLocalGlobalSettings reads the same key.
               Application.Current.Properties["EnvironmentDetailStorage"] = _saveEnvrDetails;
               _localIsDirty = true;
            }
         }
      }

      internal PlayerPasswordRule PwdRule { get; set; }

      internal int HistoryNumWeeks { get; set; }

      internal System.DayOfWeek HistoryFirstDow { get; set; }

      public RegistrationWorkflowKey RegistrationWorkflow
      {
         get
         {
            // A missing key gives None; a stored name that matches no RegistrationWorkflowKey
            // member makes Enum.Parse throw to the caller.
            return ConfigStore.ContainsKey("MobileService.App.RegistrationWorkflow") ? (RegistrationWorkflowKey)System.Enum.Parse(typeof(RegistrationWorkflowKey), ConfigStore["MobileService.App.RegistrationWorkflow"].AsString) : RegistrationWorkflowKey.None;
         }
      }

      public bool IsNewSignupRequired
      {
         get
         {
            // A missing key short-circuits to false before GetValue is reached.
            return ConfigStore.ContainsKey("MobileService.App.IsNewSignUpRequired") && ConfigStore.GetValue("MobileService.App.IsNewSignUpRequired",false);
         }
      }

      public LoginType LoginType
      {
         get
         {
            // A missing key defaults to AcctNumber; an unknown name throws from Enum.Parse.
            return ConfigStore.ContainsKey("MobileService.App.LoginType") ? (LoginType)System.Enum.Parse(typeof(LoginType), ConfigStore["MobileService.App.LoginType"].AsString) : LoginType.AcctNumber;
         }
      }

      // time lapse for OTP
      public int TimeLapseForTwoFA
      {
         get
         {
            int value;
            // Falls back to 180 when the key is missing or its text is not an integer: "90" gives
            // 90, while "90s" gives 180.
            return ConfigStore.ContainsKey("MobileService.App.MultiFactorAuth.OTPTimeLapse") && int.TryParse(ConfigStore["MobileService.App.MultiFactorAuth.OTPTimeLapse"].AsString, out value) ? value : 180;
         }
      }

      // Attempts allowed for OTP
      public int TwoFARequestAttemptsLimit
      {
         get
         {
            int value;
            // Uses the same fallback pattern with a default of 5 attempts; a key holding
            // non-numeric text also yields 5.
            return ConfigStore.ContainsKey("MobileService.App.MultiFactorAuth.MaxRequestOTPAttempts") && int.TryParse(ConfigStore["MobileService.App.MultiFactorAuth.MaxRequestOTPAttempts"].AsString, out value) ? value : 5;
         }
      }

      // Login OTP unlock minutes
      public int MultiFactorUnLockAccountMinutes
      {
         get
         {
            int value;
            // Uses the same fallback pattern with a default of 10 minutes.
            return ConfigStore.ContainsKey("MobileService.App.MultiFactorAuth.LoginOTPUnLockMinutes") && int.TryParse(ConfigStore["MobileService.App.MultiFactorAuth.LoginOTPUnLockMinutes"].AsString, out value) ? value : 10;
         }
      }

      // MFA account locked msg
      public string MultiFactorAccountLockedMsg
      {
         get
         {
            // Reads the stored value through ToString instead of AsString, and returns an empty
            // string when the key is missing.
            return ConfigStore.ContainsKey("MobileService.App.MultiFactorAuth.OTPAccountLockedMsg") ? ConfigStore["MobileService.App.MultiFactorAuth.OTPAccountLockedMsg"].ToString() : "";
         }
      }

      /// <summary>
      /// Returns the pending save, or an already completed task when nothing changed, because
      /// Task.WhenAll over an empty list completes at once.
      /// </summary>
      public Task Persist()
      {
         var settingsTasks = new List<Task>();
         if (_localIsDirty)
         {
            // The flag is cleared before the save starts, so a later Persist saves again only if a
            // setter marks the settings dirty in between.
            _localIsDirty = false;
            settingsTasks.Add(Application.Current.SavePropertiesAsync());
         }

         return Task.WhenAll(settingsTasks);
      }

      /// <summary>
      /// Replaces the whole config store: keys absent from configSettings are gone afterwards, and
      /// a null argument throws in the foreach.
      /// </summary>
      internal void SetConfigStoreValues(Dictionary<string, string> configSettings)
      {
         ConfigStore.Clear();
         foreach (var kv in configSettings)
            ConfigStore.Add(kv.Key, new StoreValue(kv.Value));
      }

      /// <summary>
      /// Each global value is read in its own try/catch, so one missing or wrongly typed entry
      /// resets only that value; string values check ContainsKey first and keep their current field
      /// value when absent.
      /// </summary>
      private void LoadLocalGlobalSettings()
      {
         #region Last Used User Name
         try
         {
            // This is in a try/catch in case no setting is present
            if (Application.Current.Properties.ContainsKey("lastUsedUserName"))
               _lastUsedUserName = (string)(Application.Current.Properties["lastUsedUserName"]);
         }
         catch
         {
            // A stored value of another type makes the string cast throw, which leaves null.
            _lastUsedUserName = null;
         }
         #endregion /* Last Used User Name */

         #region Last Used Account Number
         try
         {
            // This is in a try/catch in case no setting is present
            if (Application.Current.Properties.ContainsKey("lastUsedAccountNumber"))
               _lastUsedAccountNumber = (string)(Application.Current.Properties["lastUsedAccountNumber"]);
         }
         catch
         {
            _lastUsedAccountNumber = null;
         }
         #endregion /* Last Used Account Number */

         #region Reset Pin Success
         try
         {
            // This is in a try/catch in case no setting is present
            if (Application.Current.Properties.ContainsKey("ResetPinSuccess"))
               _resetPinSuccess = (string)(Application.Current.Properties["ResetPinSuccess"]);
         }
         catch
         {
            _resetPinSuccess = null;
         }
         #endregion /* Reset Pin Success */

         #region Suggestion Window Success
         try
         {
            // This is in a try/catch in case no setting is present
            if (Application.Current.Properties.ContainsKey("SuggestionWindowSuccess"))
               _suggestionWindowSuccess = (string)(Application.Current.Properties["SuggestionWindowSuccess"]);
         }
         catch
         {
            _suggestionWindowSuccess = null;
         }
         #endregion /* Suggestion Window Success */

         #region User Default Bets
         try
         {
            // This is in a try/catch in case no setting is present
            if (_lastUsedAccountNumber != null)
               _userDefaultBets = (string)(Application.Current.Properties[_lastUsedAccountNumber.ToUpper() + ".UserDefaultsBets"]);
            else
               _userDefaultBets = null;
         }
         catch
         {
            _userDefaultBets = null;
         }
         #endregion /* User Default Bets */


         #region Outside Location Preferences
         try
         {
            // A missing key, a non-string value or an unknown enum name all throw here and fall
            // through to the default in the catch.
            _locPrefOutside = (LocationPrefOption)System.Enum.Parse(typeof(LocationPrefOption), (string)(Application.Current.Properties["UserLocationPrefs.Outside"]));
         }
         catch
         {
            _locPrefOutside = LocationPrefOption.Unavailable;
         }
         #endregion /* Outside */

         #region Near Location Preferences
         try
         {
            _locPrefNear = (LocationPrefOption)System.Enum.Parse(typeof(LocationPrefOption), (string)(Application.Current.Properties["UserLocationPrefs.Near"]));
         }
         catch
         {
            _locPrefNear = LocationPrefOption.Unavailable;
         }
         #endregion /* Near */

         #region Inside Near Location Preferences
         try
         {
            _locPrefInsideNear = (LocationPrefOption)System.Enum.Parse(typeof(LocationPrefOption), (string)(Application.Current.Properties["UserLocationPrefs.InsideNear"]));
         }
         catch
         {
            // The defaults differ by preference: InsideNear falls back to Ask and Inside to
            // Always, while the outer two fall back to Unavailable.
            _locPrefInsideNear = LocationPrefOption.Ask;
         }
         #endregion /* Inside Near */

         #region Inside Location Preferences
         try
         {
            _locPrefInside = (LocationPrefOption)System.Enum.Parse(typeof(LocationPrefOption), (string)(Application.Current.Properties["UserLocationPrefs.Inside"]));
         }
         catch
         {
            _locPrefInside = LocationPrefOption.Always;
         }
         #endregion /* Inside */

         #region Environment Details
         try
         {
            // The key check leaves the field unchanged when the entry is absent; only a wrong type
            // reaches the catch.
            if (Application.Current.Properties.ContainsKey("EnvironmentDetailStorage"))
               _saveEnvrDetails = (string)(Application.Current.Properties["EnvironmentDetailStorage"]);
         }
         catch
         {
            _saveEnvrDetails = null;
         }
         #endregion Environment Details
      }

      /// <summary>
      /// A null user name resets every per-user value to false or null.
      /// </summary>
      private void LoadLocalUserSettings(string userName)
      {
         #region Allow Default Bet Amount
         // Every per-user key uses the upper-cased user name as prefix, so "Ann" and "ann" read
         // the same entries.
         try
         {
            if (userName != null)
               _allowDefaultBetAmount = (bool)(Application.Current.Properties[userName.ToUpper() + ".AllowDefaultBetAmount"]);
            else
               _allowDefaultBetAmount = false;
         }
         catch
         {
            _allowDefaultBetAmount = false;
         }
         #endregion  /* Allow Default Bet Amount */

         #region Default Bet Amount Sports
         try
         {
            // The cast unboxes a stored decimal; a missing key, a null entry or another numeric
            // type such as a boxed double throws, and the catch yields null.
            if (userName != null)
               _defaultBetAmountSports = (decimal)(Application.Current.Properties[userName.ToUpper() + ".DefaultBetAmountSports"]);
            else
               _defaultBetAmountSports = null;
         }
         catch
         {
            _defaultBetAmountSports = null;
         }
         #endregion /* Default Bet Amount Sports */

         #region Default Bet Amount Cards
         try
         {
            if (userName != null)
               _defaultBetAmountCards = (decimal)(Application.Current.Properties[userName.ToUpper() + ".DefaultBetAmountCards"]);
            else
               _defaultBetAmountCards = null;
         }
         catch
         {
            _defaultBetAmountCards = null;
         }
         #endregion /* Default Bet Amount Cards */

         #region Default Bet Amount Live
         try
         {
            if (userName != null)
               _defaultBetAmountLive = (decimal)(Application.Current.Properties[userName.ToUpper() + ".DefaultBetAmountLive"]);
            else
               _defaultBetAmountLive = null;
         }
         catch
         {
            _defaultBetAmountLive = null;
         }
         #endregion /* Default Bet Amount Live */

         #region Default Bet Amount Live 2
         try
         {
            if (userName != null)
               _defaultBetAmountLive2 = (decimal)(Application.Current.Properties[userName.ToUpper() + ".DefaultBetAmountLive2"]);
            else
               _defaultBetAmountLive2 = null;
         }
         catch
         {
            _defaultBetAmountLive2 = null;
         }
         #endregion /* Default Bet Amount Live 2 */

         #region Default Bet Amount Live 3
         try
         {
            if (userName != null)
               _defaultBetAmountLive3 = (decimal)(Application.Current.Properties[userName.ToUpper() + ".DefaultBetAmountLive3"]);
            else
               _defaultBetAmountLive3 = null;
         }
         catch
         {
            _defaultBetAmountLive3 = null;
         }
         #endregion /* Default Bet Amount Live 3 */

         #region Default Bet Amount Live 4
         try
         {
            if (userName != null)
               _defaultBetAmountLive4 = (decimal)(Application.Current.Properties[userName.ToUpper() + ".DefaultBetAmountLive4"]);
            else
               _defaultBetAmountLive4 = null;
         }
         catch
         {
            _defaultBetAmountLive4 = null;
         }
         #endregion /* Default Bet Amount Live 4 */

         #region Last Bet Amount Live
         try
         {
            if (userName != null)
               _lastBetAmountLive = (decimal)(Application.Current.Properties[userName.ToUpper() + ".LastBetAmountLive"]);
            else
               _lastBetAmountLive = null;
         }
         catch
         {
            _lastBetAmountLive = null;
         }
         #endregion /* Last Bet Amount Live */
      }

      /// <summary>
      /// Reloads the per-user values for the user named in the login response and takes its
      /// currency; LastUsedUserName is not changed here.
      /// </summary>
      private void OnLoggedIn(object sender, LoginResp args)
      {
         LoadLocalUserSettings(args.UserName);
         Currency = args.Currency;
      }

      private void OnLoggedOut(object sender)
      {
         // Stored per-user entries remain in Properties, so logging in again as the same user
         // restores them.
         LoadLocalUserSettings(null);
      }
   }
}
