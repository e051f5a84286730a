/*
 * Contract for recording a KYC result for a player and returning an integer outcome.
 */
namespace IKYCServiceModel
{
   public interface IKYCUpdateStatus
    {
        int UpdateKycStatus(KYCData kycData, PlayerInfo playerInfo);
    }
}
