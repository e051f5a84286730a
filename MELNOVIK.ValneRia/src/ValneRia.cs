/*
 * Defines the platform-neutral enums that callers pass to the GeoComply service. The Android
 * service switches on these members to pick the client library's own enum values. Every
 * GCCancelReason member has a match, but most GCReasonCode members have none and give a null
 * reason code.
 */
using MELNOVIK.Model;

namespace MELNOVIK.ValneRia
{
    /// <summary>
    /// Values 0 to 5 are explicit. The Android mapping switches on member names, so renumbering
    /// does not change which client reason is chosen.
    /// </summary>
    public enum GCCancelReason
    {
        AppEnterBackground = 0,
        NoReason = 1,
        Others = 2,
        RequestNoLongerNeeded = 3,
        RequestTakesTooLong = 4,
        UserCancels = 5
    }

    /// <summary>
    /// Forty-five members numbered 0 to 44 in alphabetical order. Inserting a member in the middle
    /// and renumbering would shift the numeric value of every later member.
    /// </summary>
    public enum GCReasonCode
    {
        AccountChangesContactsAdd = 0,
        AccountChangesContactsChange = 1,
        AccountChangesContactsRemove = 2,
        AccountChangesEmailAdd = 3,
        AccountChangesEmailChange = 4,
        AccountChangesEmailRemove = 5,
        AccountChangesNameAdd = 6,
        AccountChangesNameChange = 7,
        AccountChangesNameRemove = 8,
        AccountChangesPassword = 9,
        AccountChangesPhoneAdd = 10,
        AccountChangesPhoneChange = 11,
        AccountChangesPhoneRemove = 12,
        AccountChangesPhysicalAddressAdd = 13,
        AccountChangesPhysicalAddressChange = 14,
        AccountChangesPhysicalAddressRemove = 15,
        AccountChangesSecurityAdd = 16,
        AccountChangesSecurityRemove = 17,
        GameLaunchSwitch = 18,
        /// <summary>
        /// Interval, IpChange, Login, PostIntervalForeground, PreWager and UserDrivenRetry are the
        /// members that have a client reason code on Android.
        /// </summary>
        Interval = 19,
        IpChange = 20,
        Login = 21,
        PaymentInformationAddFundingMethod = 22,
        PaymentInformationAddWithdrawalMethod = 23,
        PaymentInformationChangeFundingMethod = 24,
        PaymentInformationChangeWithdrawalMethod = 25,
        PaymentInformationRemoveFundingMethod = 26,
        PaymentInformationRemoveWithdrawalMethod = 27,
        PostIntervalForeground = 28,
        PreWager = 29,
        Registration = 30,
        TransactionDeposit = 31,
        TransactionNavigationBalance = 32,
        TransactionNavigationContacts = 33,
        TransactionNavigationHelpCenter = 34,
        TransactionNavigationProfile = 35,
        TransactionNavigationTermsOfUse = 36,
        TransactionNavigationTransactionDetails = 37,
        TransactionNavigationTransactionHistory = 38,
        TransactionPurchaseWager = 39,
        TransactionTransferDifferentUser = 40,
        TransactionTransferSameUser = 41,
        TransactionTransferSell = 42,
        TransactionWithdrawal = 43,
        UserDrivenRetry = 44
    }
}
