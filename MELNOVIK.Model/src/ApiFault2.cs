/*
 * Models a fault the service attaches to one item of a request. Reason travels as its member name,
 * through StringEnumConverter for JSON, and Properties as a map from a name to a loosely typed
 * value. The enum groups its members by area with comments only; they share one flat list of
 * values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MELNOVIK.Model
{
    /// <summary>
    /// A fault the service reports for one item of a request (a selection, a bet, a wager):
    /// the reason and any values that go with it (e.g. OldLine and NewLine).
    /// </summary>
    [DataContract]
    public class ApiFault2
    {
        /// <summary>
        /// With Json.NET, a string that names no member fails the whole deserialization rather than
        /// becoming Other, so a new reason from the service needs a member added here.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ApiFaultReason Reason { get; set; }

        /// <summary>
        /// Values are declared as object, so Json.NET fills them with its own primitives: whole
        /// numbers arrive as long, others as double or string, and nested objects as JObject;
        /// readers must convert them.
        /// </summary>
        [DataMember]
        public IDictionary<string, object> Properties { get; set; }
    }

    /// <summary>
    /// Why the service refused a call. The service sends the member name.
    /// </summary>
    public enum ApiFaultReason
    {
        /// <summary>
        /// Members have no explicit numbers: Other is 0 and so the default of an unset Reason, and
        /// adding a member anywhere but the end shifts the number of every member after it.
        /// </summary>
        Other,
        GeneralError,
        ServiceFault,
        ServiceClosed,
        Closed,
        MobileServiceFailedDueToDeviceType,
        InvalidDeviceAuthorization,

        // Session and authentication
        NotAuthorized,
        InvalidPlayerSession,
        AuthenticationFailure,
        InvalidUserName,
        TooManyFailedAttempts,
        TwoStepVerificationRequired,
        MultiFactorAuthenticationRequired,
        /// <summary>
        /// Renaming one of these changes the text written out for it, since the converter writes
        /// the member name.
        /// </summary>
        ACCOUNT_BLOCKED_FOR_MULTIFACTOR_AUTH,
        GENERATE_OTP_REQUEST_COUNT_EXCEED_FOR_IP,
        SessionExpired,
        SessionExpiredAge,
        SessionExpiredMultiplayer,
        SessionGeneric,
        SessionIncompleteRegistration,
        SessionInvalidPassword,
        SessionLocked,
        SessionNoResult,
        SessionNotActive,
        SessionNotAuthorized,
        SessionNotEnabled,
        SessionRgExcluded,
        SessionBlockedCurrency,
        SessionBlockedIp,
        PlayerDisabled,
        PlayerInactive,
        PlayerNotWagerEnabled,
        ProhibitedSoftware,
        AreaLocked,
        RgSessionExceeded,

        // Passwords, e-mail and identity
        PasswordIdentical,
        PasswordNotAllowed,
        PasswordNotMatch,
        NewPasswordAlreadyUsed,
        NewPasswordSameAsOld,
        NewPasswordTooShort,
        PasswordExpired,
        EmailAddressAlreadyInUse,
        EmailAlreadyValidated,
        InvalidEmailDetail,
        PartyEmailInUse,
        AccountAlreadyVerified,
        IdMissingOrExpired,
        IdUnconfirmed,

        // Location
        PositionRequired,
        InvalidPosition,

        // Betting
        BadBet,
        BadTag,
        BetRgExcluded,
        BetRgExcludedPermanent,
        ConflictingSelections,
        ExcessiveChange,
        FeedMessageLineNotUpdatable,
        GameClosed,
        GameNotActive,
        GameOrPropNotOffered,
        GameStarted,
        InvalidHandicap,
        InvalidMinGameCount,
        InvalidMultipleSelectionCount,
        InvalidRiskAmount,
        LineChanged,
        LineNotAvailable,
        MaxSelectionsExceeded,
        MaximumBetAmountExceeded,
        MinBetRequired,
        ParlayPositionInvalid,
        ParlayPositionRequired,
        PropositionNoLongerAvailable,
        SELECTION_BET_OFFLINE,
        SelectionCannotBeMultiSelected,
        Card_HookupAccepted,
        Card_PointsChanged,
        ContestPicksExceeded,

        // Cashier
        InsufficientFunds,
        CreditCardDeclinedByProcessor,
        CreditCardRejected,
        UnableToAddCreditCard,
        DepositOverPlayerChannelMax,
        DepositOverPlayerRgMax,
        DepositUnderPlayerChannelMin,
        WithdrawalOverPlayerChannelMax,
        WithdrawalUnderPlayerChannelMin,
        RgDepositLimitExceeded,
        RgLimitExceeded,
        PXP_MTX_PayPal_NotAllowedOnBasicCard
    }
}
