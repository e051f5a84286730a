/*
 * Contract that checks a player's details and returns the collected KYC result.
 */
namespace IKYCServiceModel
{
    public interface IKYCVerifyService
    {
        KYCData Verify(PlayerInfo playerInfo);
    }
}
