using System.Net.NetworkInformation;
using System.Threading.Tasks;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.Geoloc {
	/// <summary>
	/// Lifecycle hooks the app calls at startup, sleep and resume, and on player login and logout.
	/// </summary>
	public interface ILocationService {

		void AppStart();
		void AppSleep();
		void AppResume();

		void PlayerLogin(LoginResp loginResp);
		void PlayerLogout();
	}

	/// <summary>
	/// Location-tracking operations. BoundaryResult and SetUserLocationPrefs together pick the
	/// preference that UserLocationPrefs' indexer returns.
	/// </summary>
	public interface ILocationServiceEx {
		/// <summary>
		/// Return the current state of the location tracking service.
		/// </summary>
		Geolocation.LocationProviderState State { get; }


		/// <summary>
		/// Return the current boundary condition from enter, near or exit events. 
		/// </summary>
		Geolocation.BoundaryResult BoundaryResult { get; }

		/// <summary>
		/// GPS preferences. Server override values. Controls how PositionRequired() executes scenarios.
		/// </summary>
		void SetUserLocationPrefs(Geolocation.UserLocationPrefs value);
		//
        // Try to get a location fix. Here to help get UI 
        // feedback before we have to acquire postioning information.
        // Fullfil preferences for On Boundary events.
        //
		Task<Geolocation.PositionRequiredResponse> PositionRequired();

		//
		//  Used for checkout, etc.
		// 
		Task<PositionOnFileRequiredResponse> PositionOnFileRequired();

		//
		// App code should call this when a new position was tested against
		// the geofence process. Must be called next, to 
		// get the code added into the next location request.
		// 
		void PositionValidated(Model.Geolocation.Position position, Model.Geolocation.PositionValidation validation);

		//
		// Whenever an invalid position is detected, the app should 
		// call this function which will return a suggested response.
		// This gives the GPS service a chance to update its status
		// and possibly get a new position fix right away.
		//
		InvalidPositionAction InvalidPosition(MELNOVIK.Model.Geolocation.Position position, Model.Geolocation.PositionValidation validation);

		/// <summary>
		/// Check if device location feature is on as per the platform
		/// </summary>
		bool IsLocationServiceEnabled();

		/// <summary>
		/// Vallidates the MAC address of the user's network to connect to defined site.
		/// </summary>
		/// <param name="checkType">Check type defines whether to check once or Check with retries for MAC address while religing successful GPS boundary response.</param>
		/// <returns>Returns a boolean response indicating availability of WiFi MAC</returns>
		Task<PositionOnFileRequiredResponse> ValidateMACAddressesAtLocation(ServiceModel.Geolocation.ValidateLocationCheckType checkType);

		/// <summary>
		/// Checks for availability of WiFi MAC Address. Performs GPS boundary checks on Native Apps directly after voilating WiFi MAC addresses.
		/// </summary>
		Task<Geolocation.PositionRequiredResponse> ValidateMACAddressesAtLocationForNavtiveApps(ServiceModel.Geolocation.ValidateLocationCheckType checkType);
	}

	/// <summary>
	/// Suggested response returned by InvalidPosition; the app acts on it.
	/// </summary>
	public enum InvalidPositionAction {
		// App should write metrics, alert the user, and stop tracking.
		Fail,
		// New position is provided. Get another fix and try again.
		RetryWithNewPosition,
		// New position is NOT provided. App must prompt user to enable GPS. Try again.
		UserEnableGps,
		// Used by the Android location stack (MELNOVIK.Geolocation): nothing to do.
		None,
		// Get another fix with high accuracy and try again.
		RetryWithHighAccuracy,
		// Get a fix ahead of need.
		TriggerPreemptiveFix,
		// GPS is not enabled / was turned off: the user must enable it.
		GpsNotEnabled,
		GpsDisabled
	}

}
