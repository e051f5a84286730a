using System;
using System.Runtime.Serialization;
using MELNOVIK.Model;
using MELNOVIK.Model.Geolocation;


namespace MELNOVIK.ServiceModel.Geolocation
{
  public interface IGeolocationService
  {
    String GetLocationPrecedence();

    ValidatePositionResp ValidatePosition(Position position);

    /// <summary>
    /// locationAddress is optional and may be null when only a coordinate position is known.
    /// </summary>
    ValidatePositionResp SetPosition(Int32 playerSessionID, Position position, LocationAddress locationAddress = null);


    /// <summary>
    /// Keyed by session id, so a position set for one session does not carry over to a new login.
    /// </summary>
    bool HasValidPosition(Int32 playerSessionID);



    ValidateLocationAddressResp ValidateLocationMacAddress(string macAddress);

    ValidateLocationAddressResp ValidateLocationIpAddress(string clientIpAddress);

  }

  public interface IPositionValidationResp
  {
    ValidatePositionResp PositionValidation { get; }
  }

  /// <summary>
  /// NONE comes first and so is the 0 default, meaning no address check applies.
  /// </summary>
  public enum ValidateLocationCheckType
  {
    NONE,
    MACADDRESS,
    IPADDRESS
  }

  #region >>> ValidatePosition

  /// <summary>
  /// Only Allowed permits betting. Unknown = 0 is the default for an unset result and should not be
  /// treated as allowed.
  /// </summary>
  [DataContract]
  public enum PositionResult
  {
    [EnumMember]
    Unknown = 0,

    [EnumMember]
    Allowed = 1,

    [EnumMember]
    Blocked = 2,

    [EnumMember]
    NotEligible = 3,

    [EnumMember]
    NotActivated = 4,
  }

  /// <summary>
  /// DisplayText is always usable as shown. ConfigMsgId only lets the app swap in its own wording
  /// for the same reason.
  /// </summary>
  [DataContract]
  public partial class ValidatePositionResp
  {
    [DataMember]
    public PositionResult PositionResult { get; set; }

    /// <summary>
    /// This is the identifier of a Blocked, Not Eligible or Not Activated message which has been configured as configurable in
    /// agent string resources or we can select not default. The app can display any corresponding message it may have configured for
    /// this entry or it can ignore it and show the displayText.
    /// </summary>
    [DataMember]
    public String ConfigMsgId { get; set; }

    /// <summary>
    /// This is the message that provides information why the location
    /// could not be validated. To keep the messages consistent, we will use this string on both the mobile
    /// and web apps. If there is a blocked, not eligible or not activated reason, that message will be sent
    /// instead of the result.
    /// </summary>
    [DataMember]
    public string DisplayText { get; set; }
  }

  #endregion
}
