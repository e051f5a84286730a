/*
 * Satisfies the tracker interface with methods that do nothing, so callers can report every event
 * without checking whether tracking is wanted.
 */
namespace MELNOVIK.AppsFlyer
{
    /// <summary>
    /// No-op implementation of this service
    /// </summary>
    public class NoopEventTrackerService : IEventTrackerService
    {
        /// <summary>
        /// Arguments are ignored, so null strings or any amount pass without checks or exceptions.
        /// </summary>
        public void Registered(string acctNum, string playerid)
        {
            return;
        }

        public void LoggedIn(string acctNum, decimal acctCurrencyExchangeRate, string playerid)
        {
            return;
        }

        public void Deposited(string acctNum, decimal amount, string paymentmethod)
        {
            return;
        }

        public void BetSold(decimal riskAmount)
        {
            return;
        }

        public void FirstDeposit(string acctNum, decimal amount, string paymentmethod)
        {
            return;
        }

        /// <summary>
        /// C# takes optional defaults from the type a call goes through, so calls via the interface
        /// use its null defaults, not these.
        /// </summary>
        public void KYCSucces(string acctNum = null, string playerId = null)
        {
        }

        public void AppLaunched()
        {
            return;
        }
    }
}
