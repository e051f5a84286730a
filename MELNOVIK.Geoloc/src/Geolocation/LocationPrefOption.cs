namespace MELNOVIK.Geolocation {
	//
	//  Location boundary preference select values. In order of preference.
	//
	public enum LocationPrefOption {
		//  Ignore this boundary event
		NotSpecified,
		//  Do not start location tracking. Use existing position.
		NoTracking,
		//  Stop location tracking after you acquire an initial position.
		OnDemand,
		//  Continue periodic tracking and updates to current position.
		Track,
		//  Location is not to be used in this boundary; features that need it stay unavailable.
		Unavailable,
		//  Ask the user before acquiring a location.
		Ask,
		//  Always acquire a location.
		Always,
		//  Used by the Android location stack (MELNOVIK.Geolocation): do not acquire a location.
		No,
		//  Acquire a location whenever the app is running.
		DoWhenRunning
	}

}
