/*
 * Contract for reporting login, registration and bet-placement events to AppsFlyer.
 */
namespace MELNOVIK.Services
{
    public interface IAppsFlyerService  
    {
        void LoginTrack(string UserName);
        void Registration(string jalteriaId);
        void BetPlacement(string betAmount);
    }
}
