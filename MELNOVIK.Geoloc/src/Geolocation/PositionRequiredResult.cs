namespace MELNOVIK.Geolocation {
	//
	// Used for app & server metrics.
	//
	public enum PositionRequiredResult {
		//
		//  Possible options success types
		//
		ValidPositionOnFile = 0,
		/// <summary>
		/// Numbered separately from PositionOnFileRequiredResult: PositionInvalid is 13 here and 9
		/// there, and the beacon results have no counterpart, so convert between them by name.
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
		WifiDisabled = 9,
		NotConnectedToPremiseWiFi = 10,
		CustomMessageForLocationFetchingFailure = 11,
		/// <summary>
		/// While requesting for changes in location. If the new location is rejected to provide a retry.
		/// </summary>
		PositionInvalidRetry = 12,
		/// <summary>
		/// While requesting for changes in location. But the user maynt not have wifi on for retry period.
		/// </summary>
		PositionInvalid = 13,

		//
		//  Results of the GPS / address checks run in turn by LocationHelper
		//
		// A position was acquired and may be used.
		Success = 14,
		// A position was acquired, but the user restricts what may be shared; it is still used.
		RestrictedDataSharing = 15,
		// Wi-Fi is on but connected to no network.
		NoWifiConnection = 16,
		// The position was judged to be faked.
		Spoofing = 17,

		//
		//  Results of the Android location stack (MELNOVIK.Geolocation LocationServiceBase); numbered on from the above.
		//
		PositionAcquired = 18,
		NoProvidersAvailable = 19,
		NotConnectedToAnyNetwork = 20,
		WiFiNotEnabled = 21,
		// The fix timed out and turning Wi-Fi off is recommended (it can hold back GPS fixes indoors).
		TimedOutRecommendDisableWifi = 22,
		DisableWifi = 23,
		// The position is outside the zone.
		NotInZone = 24,
		TooFarOutOfZone = 25,
		// The user must give a position by hand.
		ManualPositionRequired = 26,
		// The server's position check failed.
		ServiceError = 27,
		// The location service's state machine reached an unexpected state.
		StateMachineError = 28
	}

}
