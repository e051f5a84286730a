/*
 * Enums for the cashier: payment methods, the coordinators that handle them, transaction kinds and
 * statuses, and enrollment outcomes. Most are byte-backed and all have explicit numbers. Wherever
 * these values are stored or sent as integers, those numbers are the contract, and changing one
 * would misread existing data.
 */
#nullable enable

using System.Dynamic;

namespace MELNOVIK.Model.Cashier
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no named member.
    /// </summary>
    public enum ThirdPartyPaymentMethod : byte
    {
        PlayPlus = 1,
        Visa = 2,
        Mastercard = 3,
        VIPPreferred = 4,
        PayPal = 5,
        PayNearMe = 6,
        MELTEDOR = 7
    }

    /// <summary>
    /// As with payment methods, 0 is not a named coordinator, so an unset field cannot pass for a
    /// real one.
    /// </summary>
    public enum TptcCoordType : byte 
    {
        Sightline = 1,
        PXPCards = 2,
        PXPVIPPreferred = 3,
        PXPPaypal = 4,
        PXPPayNearMe = 5
    }

    /// <summary>
    /// Value 1 is not defined, so casting a stored 1 gives an unnamed enum value rather than an
    /// error.
    /// </summary>
    public enum TptcTransType : byte
    {
        AutoCompleted = 0,
        Deposit = 2,
        Withdrawal = 3,
        Reversal = 4
    }

    /// <summary>
    /// Value 1 is also skipped here, so Limbo starts at 2.
    /// </summary>
    public enum TptcTransStatus : byte
    {
        Pending = 0,
        Limbo = 2,
        LimboLock = 3,
        Reversed = 4,
        Fail = 5,
        Completed = 6,
        ToBeApprovedBySupervisor = 7,
        BlockedByPaymentScoring = 8,
        // Outcome statuses reported to the app by the payment coordinators (PXP cards, VIP
        // Preferred, PayPal) and used by the cashier view models.
        Approved = 9,
        Rejected = 10,
        Cancelled = 11,
        Error = 12,
        Success = 13,
        Wait = 14,
        Unknown = 15,
        Awaiting = 16,
        InCheck = 17,
        PmtAllow = 18,
        PmtIsoError = 19,
        PmtIsoRcvd = 20,
        PmtIsoTimeout = 21,
        PmtTptcProcessing = 22,
        PmtTptcRcvd = 23
    }

    /// <summary>
    /// This enum and the one below share every name and number but are distinct types, so moving a
    /// value between them needs an explicit cast.
    /// </summary>
    public enum VIPPreferredEnrollStatus
    {
        Unknown = 0,
        Enrolled = 1,
        NotEnrolled = 2,
        MissingAcctInfo = 3,
        Currency = 4,
        EnrollmentDeclined = 5,
        InquiryFailed = 6,
        EnrollmentFailed = 7
    }

	public enum PaypalEnrollStatus
	{
		Unknown = 0,
		Enrolled = 1,
		NotEnrolled = 2,
		MissingAcctInfo = 3,
		Currency = 4,
		EnrollmentDeclined = 5,
		InquiryFailed = 6,
		EnrollmentFailed = 7
	}

    public enum SightlineEnrollmentStatus
    {
        Unknown = 0,
        Enrolled = 1,
        NotEnrolled = 2,
        Declined = 3,
        Failed = 4,
        Error = 5
    }

    /// <summary>
    /// Unknown is 0 and Ok is 1, so an unset status never reads as success.
    /// </summary>
    public enum SightlineEnrollFundAccountStatus
    {
        Unknown = 0,
        Ok = 1,
        Currency = 2,
        UsResident = 3,
        MissingAcctInfo = 4,
        MissingEmailAddress = 5,
        MissingVerifiedEmailAddress = 6,
        Failed = 7,
        Invalid = 8
    }
}
