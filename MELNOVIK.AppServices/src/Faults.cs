/*
 * Defines the fault codes and exception types that a service sends in JSON error bodies, which
 * ClientBase deserializes and rethrows.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.AppServices
{
  public enum FaultReason
  {
    ValidationError = 100,
    NotFound = 101,
    NameAlreadyInUse = 102,
    ForeignKeyViolation = 103,
    InvalidUsernamePassword = 1001,
    PasswordExpired = 1002,
    AccountLocked = 1003,
    AccountDisabled = 1004,
    PasswordTooShort = 1051,
    DuplicatePassword = 1052,
    PasswordTooWeak = 1054,
    LoginRequired = 1071,
    NoUserRight = 1072,
    LoginOther = 1099,
    DuplicatePromocode = 2020,
    PublishBannersMaxLimit = 2021,
    TrackersMapMaxLimit = 2022,
    DuplicateAddress = 2023,
    NoBookConfigured = 2024,
    NoAccountNumber = 2025,
  }


  [DataContract]
  public class FaultException : Exception
  {
    /// <summary>
    /// Copies each entry of data into the exception's own Data, so the caller's dictionary is not
    /// held.
    /// </summary>
    public FaultException(FaultReason reason, IDictionary data = null)
    {
      Reason = reason;
      if (data != null)
      {
        foreach (var key in data.Keys)
        {
          Data.Add(key, data[key]);
        }
      }
    }

    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public FaultReason Reason { get; }

    /// <summary>
    /// Overriding lets DataMember mark the base Data dictionary for serialization alongside Reason.
    /// </summary>
    [DataMember]
    public override IDictionary Data => base.Data;
  }


  [DataContract]
  public class PasswordTooShortFault : FaultException
  {
    public PasswordTooShortFault(int minPasswordLength)
      : base(FaultReason.PasswordTooShort)
    {
      // The minimum length travels in Data under "MinPasswordLength" rather than in a property.
      Data.Add("MinPasswordLength", minPasswordLength);
    }
  }

  [DataContract]
  public class ServiceError : Exception
  {
    public ServiceError(string controllerName, string actionName)
      : base("An internal service error has occurred.")
    {
      ControllerName = controllerName;
      ActionName = actionName;
    }

    [DataMember]
    public string ControllerName { get; }

    [DataMember]
    public string ActionName { get; }

    /// <summary>
    /// Hides Message with a marked copy so the fixed text is serialized with the controller and
    /// action names.
    /// </summary>
    [DataMember]
    public new string Message => base.Message;
  }

}
