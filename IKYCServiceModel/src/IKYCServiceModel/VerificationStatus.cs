/*
 * Verification states; None is 0 and the default, then Verified is 1, NotVerified 2 and All 3.
 */
namespace IKYCServiceModel
{
    public enum VerificationStatus
    {
        None = 0,
        Verified,
        NotVerified,
        All
    }

}
