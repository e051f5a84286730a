namespace MELNOVIK.Geoloc {
	//
	// Used for app & server metrics.
	//
	public enum PositionOnFileRequiredResult {
		//
		//  Possible options success types
		//
		ValidPositionOnFile = 0,
		/// <summary>
		/// Values are explicit because these codes go into metrics; keep existing numbers fixed
		/// when adding members.
		/// </summary>
		NewPositionAcquired = 1,

		//
		//  Possible GPS/Location Provider problems
		//
		NotAllowedByPreference = 2,
		Error = 3,
		NoProviderAvailable = 4,
		NoPermission = 5,
		TimedOut = 6,
		TimedOutWifiEnabled = 7,
		Canceled = 8,
		/// <summary>
		/// Fetched location is mocked or fake or outside premises bounday or beyond threshold.
		/// </summary>
		PositionInvalid = 9,
		/// <summary>
		/// Fetched location is mocked or fake or outside premises bounday or beyond threshold.
		/// </summary>
		PositionInvalidRetry = 10,
		/// <summary>
		/// These numbers differ from the matching members of PositionRequiredResult (WifiDisabled
		/// is 11 here and 9 there), so map the two enums by name, never by cast.
		/// </summary>
		WifiDisabled = 11,
		NotConnectedToPremiseWiFi = 12,
		CustomMessageForLocationFetchingFailure = 13,
		/// <summary>
		/// Avaliablity of beacon package data from any device callibrated to service Id
		/// </summary>
		BeaconPackageSuccess = 14,
		/// <summary>
		/// Unavaliablity of beacon package data from any device callibrated to service Id
		/// </summary>
		BeaconPackageFailed = 15,

		//
		//  Results of the Android location stack (MELNOVIK.Geolocation LocationServiceBase); numbered on from the above.
		//
		PositionOnFile = 16,
		NoProvidersAvailable = 17,
		NotConnectedToAnyNetwork = 18,
		WiFiNotEnabled = 19,
		TimedOutRecommendDisableWifi = 20,
		NotInZone = 21,
		TooFarOutOfZone = 22,
		// The position was not accurate enough: retry asking for high accuracy.
		RetryForHighAccuracy = 23,
		// The retries gave no position accurate enough.
		RetryTooInaccurate = 24,
		ServiceError = 25
	}

}
