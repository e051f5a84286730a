using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELNOVIK.Model;
using MELNOVIK.Model.Annotations;
using MELNOVIK.Model.Sports;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.ServiceModel.Geolocation;
using MELNOVIK.ServiceModel.GeoComply;



namespace MELNOVIK.ServiceModel.App
{
  #region >>> Enums <<<

  /// <summary>
  /// Unknown comes first so that it gets the value 0 and is the default when no platform is given.
  /// </summary>
  public enum AppPlatform
  {
    Unknown,
    Android,
    iOS
  }

  /// <summary>
  /// Listed in order of increasing severity, from no action needed to update required to no longer
  /// usable.
  /// </summary>
  public enum AppSupportStatus
  {
    Supported,
    UpdAvail,
    UpdReq,
    Unsupported
  }

  #endregion

  public interface IMobileAppService
  {
    #region APP VERSION

    AppInitResp AppInit(AppInitArgs request);
    AppAuthenticateResp AppAuthenticate(AppAuthenticateArgs request);

    #endregion

    #region >>> Position <<<

    ValidatePositionResp ValidatePosition(ValidatePositionArgs request);

    /// <summary>
    /// This function is basically called by the Geolocation component when an KYC service rejects a player's position.  KYC service may have rejected
    /// the position as blocked or not eligible.  If the mobile app reports a position, we can halt betting UNLESS the app can tell us that the player has
    /// moved outside of the rejected zone.  If a player has moved zones, then we will clear the position "is valid" flag and require the app to create
    /// a new position vertification attempt.
    /// </summary>
    PositionCheckResp PositionCheck(PositionCheckArgs request);

    #endregion

    #region >>> App Localization <<<

    /// <summary>
    /// Returned all mobile app string resources, each string is a key value pair <[app native control type].[appId], [string].
    ///
    /// This implementation actually returns ALL string resources which could be more than is really needed by a partial app.
    /// However, because all strings should be cached on the app since they are expected to be static, calling this on app 
    /// start is recommended.
    /// </summary>
    Dictionary<String, String> GetStringResources(GetStringResourcesArgs request);

    #endregion

    #region 

    Task<Dictionary<string, string>> GetConfigs(CancellationToken cancellationToken);

    #endregion

    #region Validate Location

    ValidateLocationAddressResp ValidateLocationAddress(LocationAddress locationAddress);

    #endregion

    #region >>> Geo Comply <<<

    /// <summary>
    /// Used to inform the client app on the verification requirements for this customer.
    /// </summary>
    LicenseResponse GetGeoComplyLicense();

    /// <summary>
    /// Passed on to GeoComply for full verification.
    /// </summary>
    LicenseResponse ValidateGeoComplyLicense(GeoComplyLicenseReq geoComplyLicenseReq);

    #endregion

    #region >>> Allowed Configured Wi-Fi <<<
    /// <summary>
    /// Returns an untyped ArrayList, so callers have to cast the elements.
    /// </summary>
    ArrayList GetConfiguredWiFiNames();
    #endregion

    #region >>> Dynamic Environment <<<
    IEnumerable<DynamicEnvironment> GetDynamicEnvironments();
    #endregion

    #region >>>  List of Malware's <<<
    Dictionary<string, string> GetMalwareList();

    #endregion

    #region >>>  GEOCOMPLY  CORE  INTEGRATION <<<

    // GeoCOmply License acquired from the client
    GCC_LicenseResponse GCC_GetLicense(GCC_LicenseRequest oldLicenseString);

    // GeoComply verification and sharing the parsed result with the client.
    GCC_GeoLocationResponse GCC_DecryptAndValidate(GCC_GeoLocationRequest valneRiaEncryptedResponse);


    /// To check on the validity of the Geo location details associated with the player
    /// [ DB initiated action (PROC) to mark the details expired for a player when DYNAMIC environemnt has changed for the Tenant ]
    // ** Setting to 'TRUE' will enforce the client to acquire a new license from the Server.               
    GCC_GeoLocationResponse GCC_IsPlayerGeoLocationExpired_GetFromDb();

    // To Log the Sdk Encountered ERRORS in the server database.
    bool GCC_WriteSdkErrorToDbFileLogs(GCC_SdkErrorRequest request);

    #endregion

  }
}
