/*
 * Declares the player events a tracker receives, from app launch through registration, login,
 * deposits and bets; callers hold this interface so implementations can be swapped.
 */
namespace MELNOVIK.AppsFlyer
{
    public interface IEventTrackerService
    {
        void Registered(string acctNum, string playerid);

        void LoggedIn(string acctNum, decimal acctCurrencyExchangeRate, string playerid);

        void Deposited(string acctNum, decimal amount, string paymentmethod);

        void BetSold(decimal riskAmount);

        void FirstDeposit(string acctNum, decimal amount, string paymentmethod);

        /// <summary>
        /// Both arguments default to null, so an implementation must accept a call that carries
        /// neither identifier.
        /// </summary>
        void KYCSucces(string acctNum = null, string playerId = null);
        
        void AppLaunched();
    }
}
