/*
 * Holds one process-wide, mutable set of analytics event fields that Json.NET writes as a JSON
 * object. Callers reach the single instance through Instance and set the account, product, event
 * type and product-specific fields. Nothing here clears old values, so a field set for an earlier
 * event stays in the output until it is overwritten. Device id, install date, language, time zone
 * and platform are computed on each read rather than stored. The deviceInfo and appInfo entries
 * nest the DeviceInfo and AppInfo singletons as child objects.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using MELNOVIK.Platform;
using Xamarin.Essentials;
using System;
using System.Globalization;

namespace MELNOVIK.Indigo.Models
{
	public class AppEvent
	{
		/// <summary>
		/// Guards only the lazy creation of the single instance; later reads and writes of the
		/// properties are not locked.
		/// </summary>
		private static readonly object padlock = new object();
		private static AppEvent instance = null;

		/// <summary>
		/// Starts as an empty string, while the other string fields start as null; it never reaches
		/// the JSON because its property carries JsonIgnore.
		/// </summary>
		string _appFrontEndKey = string.Empty;
		string _accountName, _product, _eventType, _deviceId, _fcmId, _frontEnd;
		string userCategory, state, country, installDate, language, timeZone, platform;
		DeviceInfo deviceInfo;
		AppInfo appInfo;

		/// <summary>
		/// Each sports field has a matching property below. Unset strings stay null, and under
		/// Json.NET's default NullValueHandling they appear as null in the output rather than being
		/// dropped.
		/// </summary>
		string sportsBrowseCategory, sportsBrowseSubCategory, sportsBetSlipEventName,
				sportsBetSlipMarketName, sportsBetSlipResultName, sportsBetSlipSportName,
				sportsBetSlipEventId, sportsBetSlipMarketId, sportsBetSlipResultId, sportsBetSlipSportId,
				sportsBetConfirmationAmount, sportsBetConfirmationBetType, sportsBetConfirmationBetCurrency, sportsBetConfirmationBets,
				sportsBetPlacementSportName, sportsBetPlacementPremierLeague, sportsBetPlacementLeague, sportsBetPlacementEventIDBacked,
				sportsDepositAmount, sportsDepositMethod, sportsDepositState, sportsFirstTimeDeposit, sportsDepositCurrency,
				sportsRegUserId, sportsRegUserCategory, sportsRegUserChannel, sportsLogin;

		string casinoBrowseCategory, casinoBrowseProductType, casinoBrowseProductTitle,
				casinoDepositAmount, casinoDepositState, casinoDepositCurrency,
				casinoPlayedProductType, casinoPlayedProductTitle, casinoPlayedNetworkType, casinoPlayedNetworkGame, casinoStake,
				casinoRegUserId, casinoRegUserCategory, casinoRegUserChannel,
				casinoLogin;

		string pokerBrowseCategory,
				 pokerBrowseProductType,
				pokerBrowseProductTitle,
				pokerBrowsePlayType,
				pokerDepositAmount,
				pokerDepositState,
				pokerDepositCurrency,
				pokerPlayedProductType,
				 pokerPlayedProductCategory,
				pokerPlayedProductTitle,
				pokerRegUserId,
				pokerRegUserCategory,
				pokerRegUserChannel,
				pokerReBuyAmount,
				pokerReBuyCurrency,
				pokerTourneyBuyInAmount,
				pokerTourneyId,
				pokerLogin;

		string bingoBrowseCategory, bingoBrowseProductType, bingoBrowseProductTitle,
					bingoDepositAmount, bingoDepositState, bingoDepositCurrency,
					bingoRegUserId, bingoRegUserCategory, bingoRegUserChannel,
					bingoLogin;

		string campaignId;

		string lastSessionCloseBalance;

		/// <summary>
		/// With a private constructor, Instance is the only way to obtain an AppEvent, so every
		/// caller shares the same field values.
		/// </summary>
		AppEvent() { }

		/// <summary>
		/// Creates the shared instance on the first access and returns that same object on every
		/// later access.
		/// </summary>
		public static AppEvent Instance
		{
			get
			{
				// The null check runs inside the lock so that two threads calling Instance at the
				// same moment cannot each create an object; the cost is taking the lock on every
				// access.
				lock (padlock)
				{
					if (instance == null)
					{
						instance = new AppEvent();
					}
					return instance;
				}
			}
		}

		/// <summary>
		/// JsonIgnore keeps this value out of the serialized event, so it can be set freely without
		/// changing the JSON.
		/// </summary>
		[JsonIgnore]
		public string AppFrontEndKey
		{
			get { return _appFrontEndKey; }
			set { _appFrontEndKey = value; }
		}

		/// <summary>
		/// Account, product and event type are plain settable strings with no validation; the
		/// Product and EVENTS enums in this namespace are not enforced here.
		/// </summary>
		[JsonProperty("accountName")]
		public string AccountName
		{
			get { return _accountName; }
			set { _accountName = value; }
		}

		[JsonProperty("product")]
		public string Product
		{
			get { return _product; }
			set { _product = value; }
		}

		[JsonProperty("eventType")]
		public string EventType
		{
			get { return _eventType; }
			set { _eventType = value; }
		}

		[JsonProperty("deviceId")]
		public string DeviceId
		{
			// Resolves IMoreDeviceInfo through DependencyService and calls it on every read, so a
			// platform implementation must be registered before this property or the object is
			// serialized; the value is not cached.
			get { return DependencyService.Resolve<IMoreDeviceInfo>().GetDeviceId(); }
		}

		[JsonProperty("frontEnd")]
		public string FrontEnd
		{
			get { return _frontEnd; }
			set { _frontEnd = value; }
		}

		/// <summary>
		/// Has no JsonProperty attribute, so under Json.NET's default contract it is written as
		/// "UserCategory" rather than in camel case.
		/// </summary>
		public string UserCategory
		{
			get { return userCategory; }
			set { userCategory = value; }
		}

		[JsonProperty("state")]
		public string State
		{
			get { return state; }
			set { state = value; }
		}

		[JsonProperty("country")]
		public string Country
		{
			get { return country; }
			set { country = value; }
		}

		[JsonProperty("installDate")]
		public string InstallDate
		{
			// Like DeviceId, this is fetched from the platform service on each read.
			get { return DependencyService.Resolve<IMoreDeviceInfo>().GetInstallationDate(); }
		}

		[JsonProperty("language")]
		public string Language
		{
			// Returns the two-letter ISO code of the current UI culture, for example "en" for
			// en-US. It is read at each access, so a culture change shows up in the next
			// serialization.
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
		}

		[JsonProperty("timeZone")]
		public string TimeZone
		{
			// Gives the local zone's UTC offset at this moment in milliseconds, as text. UTC+02:00
			// gives 7200 s × 1000 = "7200000", and UTC-05:30 gives "-19800000". Using DateTime.Now
			// means a daylight-saving shift is reflected.
			get { return TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMilliseconds.ToString(); }
		}

		[JsonProperty("platform")]
		public string Platform
		{
			// Fully qualified because DeviceInfo alone resolves to this namespace's model class.
			// The result is a platform name such as "Android" or "iOS", the same text that
			// DeviceInfo.OsName returns.
			get { return Xamarin.Essentials.DeviceInfo.Platform.ToString(); }
		}

		[JsonProperty("deviceInfo")]
		public DeviceInfo DeviceInformation
		{
			get
			{
				// Returns the model singleton, so the JSON carries a nested deviceInfo object that
				// uses that class's own JsonProperty names.
				return DeviceInfo.Instance;
			}
		}

		[JsonProperty("appInfo")]
		public AppInfo AppInformaiton
		{
			get
			{
				// Follows the same pattern as DeviceInformation: it returns this namespace's
				// AppInfo singleton, nested under appInfo.
				return AppInfo.Instance;
			}
		}

		/// <summary>
		/// Each sports property that has a JsonProperty attribute uses a JSON key spelled exactly
		/// like its backing field.
		/// </summary>
		[JsonProperty("sportsBrowseCategory")]
		public string SportsBrowseCategory
		{
			get
			{
				return sportsBrowseCategory;
			}
			set
			{
				sportsBrowseCategory = value;
			}
		}

		[JsonProperty("sportsBrowseSubCategory")]
		public string SportsBrowseSubCategory
		{
			get
			{
				return sportsBrowseSubCategory;
			}
			set
			{
				sportsBrowseSubCategory = value;
			}
		}

		[JsonProperty("sportsBetSlipEventName")]
		public string SportsBetSlipEventName
		{
			get
			{
				return sportsBetSlipEventName;
			}
			set
			{
				sportsBetSlipEventName = value;
			}
		}

		[JsonProperty("sportsBetSlipMarketName")]
		public string SportsBetSlipMarketName
		{
			get
			{
				return sportsBetSlipMarketName;
			}
			set
			{
				sportsBetSlipMarketName = value;
			}
		}

		[JsonProperty("sportsBetSlipResultName")]
		public string SportsBetSlipResultName
		{
			get
			{
				return sportsBetSlipResultName;
			}
			set
			{
				sportsBetSlipResultName = value;
			}
		}

		[JsonProperty("sportsBetSlipSportName")]
		public string SportsBetSlipSportName
		{
			get
			{
				return sportsBetSlipSportName;
			}
			set
			{
				sportsBetSlipSportName = value;
			}
		}

		[JsonProperty("sportsBetSlipEventId")]
		public string SportsBetSlipEventId
		{
			get
			{
				return sportsBetSlipEventId;
			}
			set
			{
				sportsBetSlipEventId = value;
			}
		}

		[JsonProperty("sportsBetSlipMarketId")]
		public string SportsBetSlipMarketId
		{
			get
			{
				return sportsBetSlipMarketId;
			}
			set
			{
				sportsBetSlipMarketId = value;
			}
		}

		[JsonProperty("sportsBetSlipResultId")]
		public string SportsBetSlipResultId
		{
			get
			{
				return sportsBetSlipResultId;
			}
			set
			{
				sportsBetSlipResultId = value;
			}
		}

		[JsonProperty("sportsBetSlipSportId")]
		public string SportsBetSlipSportId
		{
			get
			{
				return sportsBetSlipSportId;
			}
			set
			{
				sportsBetSlipSportId = value;
			}
		}

		[JsonProperty("sportsBetPlacementSportName")]
		public string SportsBetPlacementSportName
		{
			get
			{
				return sportsBetPlacementSportName;
			}
			set
			{
				sportsBetPlacementSportName = value;
			}
		}
		[JsonProperty("sportsBetPlacementPremierLeague")]
		public string SportsBetPlacementPremierLeague
		{
			get
			{
				return sportsBetPlacementPremierLeague;
			}
			set
			{
				sportsBetPlacementPremierLeague = value;
			}
		}
		[JsonProperty("sportsBetPlacementLeague")]
		public string SportsBetPlacementLeague
		{
			get
			{
				return sportsBetPlacementLeague;
			}
			set
			{
				sportsBetPlacementLeague = value;
			}
		}
		/// <summary>
		/// Deposit amounts, like every value here, are stored and sent as strings. The caller
		/// therefore decides the number format and the decimal separator.
		/// </summary>
		[JsonProperty("sportsDepositAmount")]
		public string SportsDepositAmount
		{
			get
			{
				return sportsDepositAmount;
			}
			set
			{
				sportsDepositAmount = value;
			}
		}
		[JsonProperty("sportsDepositMethod")]
		public string SportsDepositMethod
		{
			get
			{
				return sportsDepositMethod;
			}
			set
			{
				sportsDepositMethod = value;
			}
		}
		[JsonProperty("sportsDepositState")]
		public string SportsDepositState
		{
			get
			{
				return sportsDepositState;
			}
			set
			{
				sportsDepositState = value;
			}
		}

		/// <summary>
		/// Stored as a string, not a bool; the JSON carries whatever text the caller sets.
		/// </summary>
		[JsonProperty("sportsFirstTimeDeposit")]
		public string SportsFirstTimeDeposit
		{
			get
			{
				return sportsFirstTimeDeposit;
			}
			set
			{
				sportsFirstTimeDeposit = value;
			}
		}

		[JsonProperty("sportsDepositCurrency")]
		public string SportsDepositCurrency
		{
			get
			{
				return sportsDepositCurrency;
			}
			set
			{
				sportsDepositCurrency = value;
			}
		}

		[JsonProperty("sportsRegUserId")]
		public string SportsRegUserId
		{
			get
			{
				return sportsRegUserId;
			}
			set
			{
				sportsRegUserId = value;
			}
		}

		[JsonProperty("sportsRegUserCategory")]
		public string SportsRegUserCategory
		{
			get
			{
				return sportsRegUserCategory;
			}
			set
			{
				sportsRegUserCategory = value;
			}
		}

		[JsonProperty("sportsRegUserChannel")]
		public string SportsRegUserChannel
		{
			get
			{
				return sportsRegUserChannel;
			}
			set
			{
				sportsRegUserChannel = value;
			}
		}

		[JsonProperty("sportsLogin")]
		public string SportsLogin
		{
			get
			{
				return sportsLogin;
			}
			set
			{
				sportsLogin = value;
			}
		}

		/// <summary>
		/// Casino properties carry no JsonProperty attribute. Under default Json.NET settings they
		/// serialize with their PascalCase names, for example "CasinoBrowseCategory".
		/// </summary>
		public string CasinoBrowseCategory
		{
			get
			{
				return casinoBrowseCategory;
			}
			set
			{
				casinoBrowseCategory = value;
			}
		}

		public string CasinoBrowseProductType
		{
			get
			{
				return casinoBrowseProductType;
			}
			set
			{
				casinoBrowseProductType = value;
			}
		}

		public string CasinoBrowseProductTitle
		{
			get
			{
				return casinoBrowseProductTitle;
			}
			set
			{
				casinoBrowseProductTitle = value;
			}
		}

		public string CasinoDepositAmount
		{
			get
			{
				return casinoDepositAmount;
			}
			set
			{
				casinoDepositAmount = value;
			}
		}

		public string CasinoDepositState
		{
			get
			{
				return casinoDepositState;
			}
			set
			{
				casinoDepositState = value;
			}
		}

		public string CasinoDepositCurrency
		{
			get
			{
				return casinoDepositCurrency;
			}
			set
			{
				casinoDepositCurrency = value;
			}
		}

		public string CasinoPlayedProductType
		{
			get
			{
				return casinoPlayedProductType;
			}
			set
			{
				casinoPlayedProductType = value;
			}
		}

		public string CasinoPlayedProductTitle
		{
			get
			{
				return casinoPlayedProductTitle;
			}
			set
			{
				casinoPlayedProductTitle = value;
			}
		}

		public string CasinoPlayedNetworkType
		{
			get
			{
				return casinoPlayedNetworkType;
			}
			set
			{
				casinoPlayedNetworkType = value;
			}
		}

		public string CasinoPlayedNetworkGame
		{
			get
			{
				return casinoPlayedNetworkGame;
			}
			set
			{
				casinoPlayedNetworkGame = value;
			}
		}

		public string CasinoRegUserId
		{
			get
			{
				return casinoRegUserId;
			}
			set
			{
				casinoRegUserId = value;
			}
		}

		public string CasinoRegUserCategory
		{
			get
			{
				return casinoRegUserCategory;
			}
			set
			{
				casinoRegUserCategory = value;
			}
		}

		public string CasinoRegUserChannel
		{
			get
			{
				return casinoRegUserChannel;
			}
			set
			{
				casinoRegUserChannel = value;
			}
		}

		/// <summary>
		/// Poker properties follow the casino pattern and have no explicit JSON names.
		/// </summary>
		public string PokerBrowseCategory
		{
			get
			{
				return pokerBrowseCategory;
			}
			set
			{
				pokerBrowseCategory = value;
			}
		}

		public string PokerBrowseProductType
		{
			get
			{
				return pokerBrowseProductType;
			}
			set
			{
				pokerBrowseProductType = value;
			}
		}

		public string PokerBrowseProductTitle
		{
			get
			{
				return pokerBrowseProductTitle;
			}
			set
			{
				pokerBrowseProductTitle = value;
			}
		}
		public string PokerBrowsePlayType
		{
			get
			{
				return pokerBrowsePlayType;
			}
			set
			{
				pokerBrowsePlayType = value;
			}
		}

		public string PokerDepositAmount
		{
			get
			{
				return pokerDepositAmount;
			}
			set
			{
				pokerDepositAmount = value;
			}
		}

		public string PokerDepositState
		{
			get
			{
				return pokerDepositState;
			}
			set
			{
				pokerDepositState = value;
			}
		}

		public string PokerDepositCurrency
		{
			get
			{
				return pokerDepositCurrency;
			}
			set
			{
				pokerDepositCurrency = value;
			}
		}

		public string PokerPlayedProductType
		{
			get
			{
				return pokerPlayedProductType;
			}
			set
			{
				pokerPlayedProductType = value;
			}
		}

		public string PokerPlayedProductCategory
		{
			get
			{
				return pokerPlayedProductCategory;
			}
			set
			{
				pokerPlayedProductCategory = value;
			}
		}

		public string PokerPlayedProductTitle
		{
			get
			{
				return pokerPlayedProductTitle;
			}
			set
			{
				pokerPlayedProductTitle = value;
			}
		}

		/// <summary>
		/// The property name and the JSON key differ: code sets SportsBetPlacedEventIdBacked, while
		/// the payload key is "sportsBetPlacementEventIDBacked".
		/// </summary>
		[JsonProperty("sportsBetPlacementEventIDBacked")]
		public string SportsBetPlacedEventIdBacked
		{
			get
			{
				return sportsBetPlacementEventIDBacked;
			}
			set
			{
				sportsBetPlacementEventIDBacked = value;
			}
		}

		/// <summary>
		/// Unlike the sports fields above, the bet-confirmation properties have no JsonProperty
		/// attribute, so they serialize under their PascalCase property names.
		/// </summary>
		public string SportsBetConfirmationAmount
		{
			get
			{
				return sportsBetConfirmationAmount;
			}
			set
			{
				sportsBetConfirmationAmount = value;
			}
		}

		public string SportsBetConfirmationBetType
		{
			get
			{
				return sportsBetConfirmationBetType;
			}
			set
			{
				sportsBetConfirmationBetType = value;
			}
		}

		public string SportsBetConfirmationBetCurrency
		{
			get
			{
				return sportsBetConfirmationBetCurrency;
			}
			set
			{
				sportsBetConfirmationBetCurrency = value;
			}
		}

		public string SportsBetConfirmationBets
		{
			get
			{
				return sportsBetConfirmationBets;
			}
			set
			{
				sportsBetConfirmationBets = value;
			}
		}

		/// <summary>
		/// The property is FCMId, but the JSON key is "fcmId".
		/// </summary>
		[JsonProperty("fcmId")]
		public string FCMId
		{
			get { return _fcmId; }
			set { _fcmId = value; }
		}

		/// <summary>
		/// Kept as text like the deposit amounts, and left in place across events until a caller
		/// replaces it.
		/// </summary>
		[JsonProperty("lastSessionCloseBalance")]
		public string LastSessionCloseBalance
		{
			get { return lastSessionCloseBalance; }
			set { lastSessionCloseBalance = value; }
		}

		[JsonProperty("campaignId")]
		public string CampaignId
		{
			get { return campaignId; }
			set { campaignId = value; }
		}
	}
}
