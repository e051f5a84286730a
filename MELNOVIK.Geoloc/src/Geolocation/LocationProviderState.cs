namespace MELNOVIK.Geolocation {
	//
	//  Denotes the current state of the location service. Named same as the Android Values.
	//
	public enum LocationProviderState {
		//
		//  On normal termination, the resting state
		//
		Stopped,
		//
		//  Location start was called, finding service provider
		//
		InitialFix,
		//
		//  There was a problem. POS was denied, GPS not available, platform provider issue...
		//
		Disabled,
		//
		//  Couldn't get a position within defined timeout period, 
		//
		TimedOut,
		//
		//  prob something wrong with the GPS
		//
		Error,
		//
		//  Don't wanna track.
		//
		NotTracking,
		//
		//  OnTick
		//
		Tracking,
		//
		//  Require an immediate GPS position fix for some ridiculous condition. 1 shot 3 min is up. freshen up.
		//
		RequiredFix,

		//
		//  Its possible the service beat the caller to needing a position. near != boundary. We have a browser times out after 30 seconds. GPS takes longer.
		//  So Place App thinks its near, but browser might have failed. This is a cache primer.
		//
		PreemptiveFix,
		//
		//  On companion browser crash, we might want to pause and 
		//  resume without prejudice. Perhaps its a window focus problem.
		//
		Paused,

		//
		//  States of the Android location stack (MELNOVIK.Geolocation LocationProvider2, LocationServiceAndroid).
		//
		// Starting: the providers are being set up.
		Preparing,
		// Set up and idle, ready for a request.
		Ready,
		// Listening to the providers for a position.
		Searching,
		AcquiringPosition,
		AcquiringInitialFix,
		AcquiringRequiredFix,
		AcquiringPreemptiveFix,
		// No provider is enabled (location services off).
		NoProvidersAvailable,
		// The location service is not available on the device.
		Unavailable,
		// The server's position check failed.
		ServiceError
	}

}
